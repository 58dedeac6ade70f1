/*
 * Static identifiers for the login form: two numeric form IDs, and a display name that is read
 * from resource text on each access.
 */
using System.Windows.Forms;

using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.Forms
{
	public static class FormLoginManager
	{
		public const int FORM_ID = 901003010;
		public const int FORM_PASSWORD = 901003019;

		public static string FORM_NAME { get { return ResRmsText.Text("FRM_LOGINS"); } }	
	}
}
