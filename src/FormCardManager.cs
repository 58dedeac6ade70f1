/*
 * Holds a required module context and does nothing else; the class declares no members besides the
 * constructor that stores it.
 */
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinEditors;

using MELDADEX.APP.BO;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.APP.Common;
using System;

namespace MELDADEX.RMS.Forms
{
	public class FormCardManager
	{
		private readonly ModuleContext CTX;

		/// <summary>
		/// A null context is rejected here, so CTX is never null once the object exists.
		/// </summary>
		internal FormCardManager(ModuleContext ctx)
		{ if (ctx == null) throw new ArgumentNullException("context"); CTX = ctx; }


	}

}
