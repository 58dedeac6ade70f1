/*
 * Dialog offering three worksheet options with localized texts, exposing the choice as an integer
 * mode; the first option is checked by default.
 */
using System.Windows.Forms;

using MELDADEX.Fashion.Common;



namespace MELDADEX.RMS.Forms
{
    public partial class frmItemMatrixHQUpdate : Form
    {
        #region Fields
        /// <summary>
        /// Resource key for the caption; the option texts use it with the suffixes _L1 to _L3.
        /// </summary>
        public const string RES_PREFIX = "FRM_HQITEMWKSH";

        public static string FORM_NAME
        {
            get
            {
                return ResFashionText.Text(RES_PREFIX);
            }
        }

        #endregion // Fields

        #region Constructors and Destructors

        public frmItemMatrixHQUpdate()
        {
            InitializeComponent();

            optWksh0.Checked = true;
            optWksh0.Text = ResFashionText.Text(RES_PREFIX + "_L1");
            optWksh1.Text = ResFashionText.Text(RES_PREFIX + "_L2");
            optWksh2.Text = ResFashionText.Text(RES_PREFIX + "_L3");

            this.Text = FORM_NAME;
        }

        #endregion // Constructors and Destructors

        /// <summary>
        /// Numbering runs opposite to the option names: optWksh0 gives 2, optWksh1 gives 1, and
        /// optWksh2, the fallback when neither is checked, gives 0.
        /// </summary>
        public int HQMode
        {
            get
            {
                if (optWksh0.Checked)
                    return 2;
                if (optWksh1.Checked)
                    return 1;
                return 0; // optWksh2 is checked
            }
        }
    }
}
