/*
 * Shows customer account types in a read-only list grid. GetGridLayout declares ten columns,
 * LayoutGrid captions them from rhAccountType and hides any others, and LayoutForm enables the
 * Add, Edit, Copy and Delete commands. The card is created on the first add, copy or edit and
 * opened modally: add and copy open it in Create mode, and edit opens it in Update mode. The card
 * is then reused across opens until FormUnloaded disposes it.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// List screen for customer account types. Add, copy and edit all go through one frmAccountType
    /// card, held in frmAccount.
    /// </summary>
    public class frmAccountTypeList : frmBaseListView
    {
        public const int FORM_ID = 101113014;
        private const string RES_PREFIX = "FRM_ACCOUNTTYPE_";
        /// <summary>
        /// The property reads the resource text on each access, and the constructor copies it into
        /// the window title once.
        /// </summary>
        public static string FORM_NAME => ResRmsText.Text("FRM_ACCOUNTTYPE_LIST");

        private readonly boAccountTypeList BO;
        private readonly ModuleContext CTX;
        /// <summary>
        /// This field is null until the first add, copy or edit, and InitCardForm tests that null
        /// to decide whether to build the card.
        /// </summary>
        private frmAccountType frmAccount;
        private PopupMenuTool pmtAccount;
        /// <summary>
        /// The value lists are attached to their matching grid columns in LayoutGrid.
        /// </summary>
        private ValueList vlDescription;
        private ValueList vlMinimumFinanceCharge;
        private ValueList vlAnnualInterestRate;

        public frmAccountTypeList(ModuleContext context)
            : base(context)
        {
            this.MinimumSize = new Size(640, 400);
            this.FormID      = FORM_ID;
            this.CTX         = context;

            // The business object is fetched once from the shared business context and kept for
            // the life of the form.
            this.BO = GetObject<boAccountTypeList>(context.Context);

            this.ListConfig.DefaultSettings.AutoFit  = rrGridAutoFit.AllDisplayedColumnHeaders;
            this.ListConfig.RecLimitType             = rrListRecLimitType.MaximalRecords;

            // Each value list is registered on the grid layout under its column's key, and
            // DisplayText makes cells show the item text instead of the stored value.
            vlDescription      = this.ListGrid.DisplayLayout.ValueLists.Add("Description");
            vlDescription.DisplayStyle        = ValueListDisplayStyle.DisplayText;
            vlAnnualInterestRate = this.ListGrid.DisplayLayout.ValueLists.Add("AnnualInterestRate");
            vlAnnualInterestRate.DisplayStyle = ValueListDisplayStyle.DisplayText;

            this.ListGrid.ClickCellButton += GridCellButtonClick;

            this.Text = FORM_NAME;
        }

        protected override void FormUnloaded()
        {
            // Base cleanup runs first. The cached card is then disposed and reset to null, so a
            // later open builds a new one instead of using the disposed instance.
            base.FormUnloaded();

            if (frmAccount != null)
            {
                frmAccount.Dispose();
                frmAccount = null;
            }
        }

        protected override void BindForm()
        {
            
            base.BindForm();
        }

        protected override void LayoutForm(ListFormAction action)
        {
            // All four record commands are enabled after the base layout, and
            // ValidateToolBarCommand runs only after every enable call.
            base.LayoutForm(action);
            this.EnableToolBarCommand(ToolbarCommand.Add);
            this.EnableToolBarCommand(ToolbarCommand.Edit);
            this.EnableToolBarCommand(ToolbarCommand.Copy);
            this.EnableToolBarCommand(ToolbarCommand.Delete);

            this.ValidateToolBarCommand();
        }

        protected override void OpenList(string param)
        {
            // The param argument is ignored.
            Prepare(true, false);
        }


        protected override void LayoutGrid(UltraGridLayout layout)
        {
            var currencyFormat = FormHelper.GetCurrencyFormat(this.BO.CH.Settings.General.Rounding.Amount);

            // The base layout runs first, so the captions and value lists set below are applied on
            // top of it.
            base.LayoutGrid(layout);
            foreach (UltraGridColumn c in layout.Bands[0].Columns)
            {
                switch (c.Key)
                {
                    case "ID":
                        c.Header.Caption = rhAccountType.Field.ID;
                        break;
                    case "Description":
                        c.Header.Caption = rhAccountType.Field.Description;
                        c.ValueList = this.vlDescription;
                        break;
                    case "DateDueType":
                        c.Header.Caption = rhAccountType.Field.DateDueType;
                        break;
                    case "GracePeriod":
                        c.Header.Caption = rhAccountType.Field.GracePeriod;
                        break;
                    case "MinimumFinanceCharge":
                        c.Header.Caption = rhAccountType.Field.MinimumFinanceCharge;
                        c.ValueList = this.vlMinimumFinanceCharge;
                        break;
                    case "AnnualInterestRate":
                        c.Header.Caption = rhAccountType.Field.AnnualInterestRate;
                        c.ValueList = this.vlAnnualInterestRate;
                        break;
                    case "ApplyFinanceChargesOnFinanceCharges":
                        c.Header.Caption = rhAccountType.Field.ApplyFinanceChargesOnFinanceCharges;
                        break;
                    case "MinimumPayment":
                        c.Header.Caption = rhAccountType.Field.MinimumPayment;
                        break;
                    case "Code":
                        c.Header.Caption = rhAccountType.Field.Code;
                        break;
                    case "HQID":
                        c.Header.Caption = rhAccountType.Field.HQID;
                        break;
                    default:
                        c.Hidden = true;
                        // Columns that are not listed are hidden and also kept out of the column
                        // chooser, so users cannot bring them back.
                        c.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }

        }

        protected override void RefreshLayout()
        {
        }

        protected override rrListLayout GetGridLayout(int index)
        {
            // The index argument is ignored, so every request gets the same single-band layout.
            // The third argument of AddColumn is true only for ID, Description and
            // AnnualInterestRate.
            rrListLayout layout = new rrListLayout();
            rrGridBand band;

            band = layout.AddBand();

            band.AddColumn("ID", 100, true, false, false);
            band.AddColumn("Description", 100, true, false, false);
            band.AddColumn("DateDueType", 100, false, false, false);
            band.AddColumn("GracePeriod", 200, false, false, false);
            band.AddColumn("MinimumFinanceCharge", 200, false, false, false);
            band.AddColumn("AnnualInterestRate", 200, true, false, false);
            band.AddColumn("ApplyFinanceChargesOnFinanceCharges", 200, false, false, false);
            band.AddColumn("MinimumPayment", 200, false, false, false);
            band.AddColumn("Code", 200, false, false, false);
            band.AddColumn("HQID", 100, false, false, false);

            return layout;
        }

        private void GridCellButtonClick(object sender, CellEventArgs e)
        {
        }


        protected override void ToolbarClicked(ToolClickEventArgs e)
        {
            string key = e.Tool.Key;

            base.ToolbarClicked(e);
        }

        protected override void ToolbarValueChanged(ToolEventArgs e)
        {
        }

        protected override void AddRecord()
        {
            // A new record is opened with ID 0, and the dialog is shown only if OpenRecord returns
            // true.
            this.InitCardForm();

            if (this.frmAccount.OpenRecord(CardFormAction.Create, 0))
            {
                frmAccount.ShowDialog();
            }
        }

        protected override void CopyRecord()
        {
            // Copy differs from edit only in passing Create instead of Update to OpenCurrent.
            InitCardForm();

            if (this.frmAccount.OpenCurrent(CardFormAction.Create))
            {
                this.frmAccount.ShowDialog();
            }
        }

        protected override void EditRecord()
        {
            // Edit returns without doing anything when no row is active.
            if (this.ActiveDataRowObject == null) return;
            InitCardForm();
            if (this.frmAccount.OpenCurrent(CardFormAction.Update))
            {
                frmAccount.ShowDialog();
            }
        }

        private void InitCardForm()
        {
            if (this.frmAccount == null)
            {
                this.frmAccount = FormFactory.CreateCard<frmAccountType>(CTX);
                // RecordList gives the card a reference back to this list.
                this.frmAccount.RecordList = this;
            }
        }

        protected override void UpdateListStatus()
        {
            base.UpdateListStatus();
        }

        protected override void DataRowActivated()
        {
            base.DataRowActivated();
        }

        public void Prepare(bool active, bool account)
        {
        }

        public void Prepare(borAccountTypeBase bor)
        {
        }

        public void Dispose(Form owner)
        {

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
            this.pnlCommand.Size = new Size(392, 32);
            this.ultraSB.Size = new Size(392, 20);
            this.txtSearch.Size = new Size(15, 21);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(392, 306);
            this.Name = "frmAccountTypeList";
            ((ISupportInitialize)this.ultraSB).EndInit();
            ((ISupportInitialize)this.txtSearch).EndInit();
            this.ResumeLayout(false);
        }
    }
}
