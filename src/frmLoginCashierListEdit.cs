/*
 * Edits the login linked to each cashier in an editable grid. The constructor builds a login
 * drop-down whose layout comes from fmtLoginList. BindForm fills the drop-down from the login
 * dictionary before the base binding runs, and LayoutGrid attaches it to the LoginID column. Every
 * other visible column is disabled and greyed out, so LoginID is the only cell a user can change.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MELDADEX.RMS.Forms
{
    public class frmLoginCashierListEdit : frmBaseListEdit
    {
        public const int FORM_ID = 901003011;

        public static string FORM_NAME => ResRmsText.Text("FRM_LOGIN_RMS");

        private readonly boLoginCashierList BO;
        private readonly ModuleContext CTX;

        private UltraDropDown udLogin;

        public frmLoginCashierListEdit(ModuleContext context)
            : base(context)
        {
            this.MinimumSize    = new Size(500, 400);
            this.FormID         = FORM_ID;
            this.CTX            = context;

            this.BO             = GetObject<boLoginCashierList>(context.Context);
            this.Mode           = ListEditFormMode.Create;

            this.ListConfig.DefaultSettings.AutoFit = rrGridAutoFit.AllDisplayedColumnHeaders;

            // The drop-down is built from lorBase's ID and Code field names.
            this.udLogin = GridFormat.CreateDropDown(lorBase.Field.ID, lorBase.Field.Code);
            // Column setup for the drop-down is left to fmtLoginList.LayoutLookup, which runs each
            // time the drop-down raises InitializeLayout.
            this.udLogin.InitializeLayout +=
                new InitializeLayoutEventHandler(
                    (sender, e) =>
                    {
                        fmtLoginList.LayoutLookup(e.Layout, this.BO.Context);
                    });
            // Adding the drop-down to pnlList1 puts the control on the form, so the grid can use
            // it as the value list for LoginID.
            this.pnlList1.Controls.Add(this.udLogin);

            this.Text = FORM_NAME;
        }

        protected override void BindForm()
        {
            // The data source is set before base.BindForm, so the LoginID lookup already has its
            // rows when the grid binds. The data is re-read from the dictionary on each bind.
            this.udLogin.DataSource = this.BO.CH.Dictionary.Logins.Select(false);

            base.BindForm();
        }

        protected override void LayoutGrid(UltraGridLayout layout)
        {
            base.LayoutGrid(layout);
            foreach (UltraGridColumn c in layout.Bands[0].Columns)
            {
                switch (c.Key)
                {
                    case "Number":
                        c.Header.Caption = rhCashier.Field.Number;
                        // Disabled activation together with the grey DISABLED_COLOR marks these
                        // cells as read-only.
                        c.CellActivation = Activation.Disabled;
                        c.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                        break;
                    case "Name":
                        c.Header.Caption = rhSysContact.Field.Name;
                        c.CellActivation = Activation.Disabled;
                        c.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                        break;
                    case "LoginID":
                        c.Header.Caption = rhLoginAlias.Field.LoginID;
                        c.ValueList = this.udLogin;
                        // DropDownValidate accepts only values found in the login drop-down, and
                        // the filter row offers the same list to pick from.
                        c.Style = ColumnStyle.DropDownValidate;
                        c.FilterOperandStyle = FilterOperandStyle.DropDownList;
                        break;
                    case "Telephone":
                        c.Header.Caption = rhSysAddress.Field.Phone;
                        c.CellActivation = Activation.Disabled;
                        c.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                        break;
                    case "EmailAddress":
                        c.Header.Caption = rhSysAddress.Field.EMail;
                        c.CellActivation = Activation.Disabled;
                        c.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                        break;
                    default:
                        c.Hidden = true;
                        c.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }

        protected override rrListLayout GetGridLayout(int index)
        {
            rrListLayout layout = new rrListLayout();
            rrGridBand band;

            band = layout.AddBand();

            // Explicit positions 0 to 4 fix the column order. The fifth argument is false only for
            // LoginID, the one column that LayoutGrid leaves editable.
            band.AddColumn(new rrGridColumn("Number",       0, 100, true,  true,  false));
            band.AddColumn(new rrGridColumn("Name",         1, 200, true,  true,  false));
            band.AddColumn(new rrGridColumn("LoginID",      2, 100, true,  false, false));
            band.AddColumn(new rrGridColumn("Telephone",    3, 120, false, true,  false));
            band.AddColumn(new rrGridColumn("EmailAddress", 4, 150, false, true,  false));

            return layout;
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this.ultraSB).BeginInit();
            ((ISupportInitialize)this.txtSearch).BeginInit();
            this.SuspendLayout();
            this.pnlList0.Size = new Size(392, 12);
            this.pnlList1.Location = new Point(0, 64);
            this.pnlList1.Size = new Size(392, 178);
            this.pnlList2.Size = new Size(392, 12);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(392, 306);
            this.Name = "frmLoginCashierListEdit";
            ((ISupportInitialize)this.ultraSB).EndInit();
            ((ISupportInitialize)this.txtSearch).EndInit();
            this.ResumeLayout(false);
        }
    }
}
