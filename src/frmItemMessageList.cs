/*
 * A list-view form showing item messages in a grid with two visible columns, Title and Message.
 * The constructor sets the form ID, keeps the module context and takes the business object from
 * that context's inner Context. GetGridLayout builds a single band with the Title column at
 * position 0 and the Message column at position 1. LayoutGrid then captions those two columns and
 * hides every other column in band 0.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;
using MELDADEX.Fashion.Common;
using MELDADEX.APP.Forms.Common;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.Forms
{
    public class frmItemMessageList : frmBaseListView
    {
        /// <summary>
        /// Form ID của form
        /// </summary>
        public const int FORM_ID = 951003024;

        /// <summary>
        /// Cột tiêu đề
        /// </summary>
        private const string COL_Title = "Title";

        /// <summary>
        /// Cột thông điệp
        /// </summary>
        private const string COL_Message = "Message";

        /// <summary>
        /// Tiêu đề của form
        /// </summary>
        public static string FORM_NAME { get { return ResRmsText.Text("FRM_ITEMMSG_LIST"); } }

        /// <summary>
        /// BO quản lý danh sách thông điệp mặt hàng
        /// </summary>
        private readonly boItemMessageList BO;

        /// <summary>
        /// Context
        /// </summary>
        private readonly ModuleContext CTX;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmItemMessageList(ModuleContext context) : base(context)
        {
            this.FormID = FORM_ID;
            this.CTX = context;
            // The business object is looked up from context.Context, the inner context, not from
            // the ModuleContext itself.
            this.BO = GetObject<boItemMessageList>(context.Context);
            this.Text = FORM_NAME;
        }

        /// <summary>
        /// Thiết lập tiêu đề và ẩn các cột của grid
        /// </summary>
        protected override void LayoutGrid(UltraGridLayout layout)
        {
            // The base layout runs first, so the captions and hidden flags set in the loop below
            // override anything it set.
            base.LayoutGrid(layout);
            // Only band 0 is walked, which matches the single band built in GetGridLayout.
            foreach (UltraGridColumn _col in layout.Bands[0].Columns)
            {
                switch (_col.Key)
                {
                    case COL_Title:
                        _col.Header.Caption = AppResource.RECEIPTFORMAT_LBL_TITLE;
                        break;

                    case COL_Message:
                        _col.Header.Caption = AppResource.COL_MESSAGE;
                        break;

                    // Columns with any key other than Title or Message are hidden and left out of
                    // the column chooser, so users cannot show them again.
                    default:
                        _col.Hidden = true;
                        _col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }

        /// <summary>
        /// Lấy layout của grid
        /// </summary>
        protected override rrListLayout GetGridLayout(int index)
        {
            rrListLayout _layout = new rrListLayout();
            rrGridBand _band = _layout.AddBand();
            // These keys must equal the COL_ constants that LayoutGrid matches, or the default
            // branch there would hide the column.
            _band.AddColumn(new rrGridColumn(COL_Title, 0, 150, true, true, false));
            _band.AddColumn(new rrGridColumn(COL_Message, 1, 400, true, true, false));
            return _layout;
        }

        /// <summary>
        /// BeginInit/EndInit on ultraSB and SuspendLayout/ResumeLayout wrap the changes, so the
        /// panel's new position and size are laid out only once.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this.ultraSB).BeginInit();
            this.SuspendLayout();
            this.pnlList1.Location = new Point(0, 64);
            this.pnlList1.Size = new Size(392, 178);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(392, 306);
            this.Name = "frmItemMessageList";
            ((ISupportInitialize)this.ultraSB).EndInit();
            this.ResumeLayout(false);
        }
    }
}
