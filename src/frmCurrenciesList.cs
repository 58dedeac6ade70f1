/*
 * Shows currency records in a paged grid sorted by description and opens a currency card dialog to
 * add, copy or edit one. LayoutGrid fills a locale value list from the system's specific cultures,
 * so the LocaleID column shows culture names. It then captions the known columns and hides the
 * rest. Unlike the cashier list, one card form is created on first use, reused for later adds,
 * copies and edits, and disposed when the form unloads. Every toolbar click goes to the base
 * handler.
 */
#region namespaces

using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using MELDADEX.APP.Forms;
using MELDADEX.Framework;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;

#endregion

namespace MELDADEX.RMS.Forms //Project Name
{
    public class frmCurrenciesList : frmBaseListView
    {
        #region Variables

        /// <summary>
        /// Form identifier, copied into FormID by the constructor.
        /// </summary>
        public const Int32 FORM_ID = 941000133; //941000133;
        private const string RES_PREFIX = "FRM_CURRENCIES_";
        private readonly boCurrenciesList BO;
        private readonly ModuleContext CTX;
        /// <summary>
        /// Created by InitCardForm on first use and kept until FormUnloaded disposes it.
        /// </summary>
        private frmCurrency frmCurr;
        private PopupMenuTool pmtAccount;
        /// <summary>
        /// Value lists created in the constructor with DataValue display; LayoutGrid attaches
        /// vlDescription to the Description column.
        /// </summary>
        private ValueList vlDescription;
        private ValueList vlConversionRate;
        private ValueList vlExchangeRate;
        #endregion

        #region Properties

        public static string FORM_NAME
        {
            get { return MELDADEX.RMS.Common.ResRmsText.Text("FRM_CURRENCIES_LIST"); }
        }


        #endregion

        /// <summary>
        /// Maps locale IDs to culture display names. Locale fills it, and LayoutGrid attaches it to
        /// the LocaleID column.
        /// </summary>
        private Infragistics.Win.ValueList langList = new Infragistics.Win.ValueList();

        #region Base Class Overrides

        protected override string GetManagerRightKey
        {
            get
            {
                return MELDADEX.APP.Common.ManagerRights.Setup.Financial.MERCH_CURRENCIES;
            }
        }

        /// <summary>
        /// Pairs a name with an ID and orders only by Name, using culture-sensitive string
        /// comparison; two entries with the same name compare as 0 whatever their IDs.
        /// </summary>
        private class LanguageList : IComparable<LanguageList>
        {
            public String Name
            { get; set; }

            public Int32 ID
            { get; set; }

            public LanguageList(string name, int id)
            {
                Name = name;
                ID = id;
            }

            public int CompareTo(LanguageList other)
            {
                return this.Name.CompareTo(other.Name);
            }
        }

        public frmCurrenciesList(ModuleContext context)
            : base(context)
        {
            MinimumSize = new System.Drawing.Size(640, 400);

            FormID = FORM_ID;
            CTX = context;
            BO = GetObject<boCurrenciesList>(context.Context);
            ListConfig.DefaultSettings.AutoFit = rrGridAutoFit.Off;
            ListConfig.RecLimitType = rrListRecLimitType.WithPaging;

            vlDescription = ListGrid.DisplayLayout.ValueLists.Add("Description");
            vlDescription.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;

            vlExchangeRate = ListGrid.DisplayLayout.ValueLists.Add("ExchangeRateStr");
            vlExchangeRate.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;

            vlConversionRate = ListGrid.DisplayLayout.ValueLists.Add("ConversionRateStr");
            vlConversionRate.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;

            ListGrid.ClickCellButton += new CellEventHandler(GridCellButtonClick);
            // LayoutForm later replaces this title with the CURRENCIES resource.
            this.Text = FORM_NAME;
        }

        protected override void FormUnloaded()
        {
            base.FormUnloaded();

            if (frmCurr != null)
            {
                frmCurr.Dispose();
                frmCurr = null;
            }
        }

        protected override void BindForm()
        {
            base.BindForm();
        }

        protected override void LayoutForm(ListFormAction action)
        {
            base.LayoutForm(action);

            EnableToolBarCommand(frmBaseList.ToolbarCommand.Clicked);
            EnableToolBarCommand(frmBaseList.ToolbarCommand.ValueChanged);
            EnableToolBarCommand(frmBaseList.ToolbarCommand.Navigate);
            EnableToolBarCommand(frmBaseList.ToolbarCommand.Activate);

            ValidateToolBarCommand();
            this.Text = MELDADEX.APP.Resources.AppResource.CURRENCIES;
        }

        protected override void OpenList(string param)
        {
            Prepare(true, false);
        }

        /// <summary>
        /// Sorts band 0 by Description in ascending order and words the search label for the
        /// description column.
        /// </summary>
        protected override bool InitSortOrder()
        {
            ListGrid.DisplayLayout.Bands[0].SortedColumns.Add("Description", false);
            lblSearch.Text = string.Format(MELDADEX.APP.Resources.ResAppText.Text("FRM_LIST_SEARCH1"), MELDADEX.APP.Resources.AppResource.LBL_GENERAL_DESCRIPTION);
            return true;
        }

        /// <summary>
        /// For each specific culture, CreateSpecificCulture gives the display name. If that throws,
        /// the empty catch leaves "(none)" as the text. Each LCID and its name are appended to
        /// langList. An extra -2 entry means a LocaleID of -2 shows "Euro". Items are appended on
        /// every call.
        /// </summary>
        private void Locale()
        {
            System.Globalization.CultureInfo[] cultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);
            foreach (System.Globalization.CultureInfo ci in cultures)
            {
                string lang = "(none)";
                try
                {
                    System.Globalization.CultureInfo specific = System.Globalization.CultureInfo.CreateSpecificCulture(ci.Name);
                    lang = specific.DisplayName;
                }
                catch { }
                langList.ValueListItems.Add(ci.LCID, lang);
            }
            langList.ValueListItems.Add(-2, "Euro");
        }

        /// <summary>
        /// Locale runs before base.LayoutGrid, so langList is already filled when the LocaleID
        /// column gets it below.
        /// </summary>
        protected override void LayoutGrid(UltraGridLayout layout)
        {
            Locale();

            base.LayoutGrid(layout);

            foreach (UltraGridColumn col in layout.Bands[0].Columns)
            {
                switch (col.Key)
                {
                    case "ExchangeRateStr":

                        // The rate columns are right-aligned so their digits line up.
                        col.CellAppearance.TextHAlign = HAlign.Right;
                        col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_EXCHANGE_RATE;
                        break;
                    case "Description":
                        col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_GENERAL_DESCRIPTION;
                        col.ValueList = vlDescription;
                        break;
                    case "Code":
                        col.Header.Caption = MELDADEX.APP.Resources.AppResource.FRM_SELECT_CODE;
                        break;
                    case "LocaleID":
                        col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_LOCALE_ID;
                        // With langList attached, a LocaleID holding a culture's LCID shows that
                        // culture's display name instead of the number.
                        col.ValueList = langList;
                        break;
                    case "ConversionRateStr":
                        col.CellAppearance.TextHAlign = HAlign.Right;
                        col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CONVERSION_RATE;
                        break;
                    // Among the columns from GetGridLayout, this hides ID and HQID.
                    default:
                        col.Hidden = true;
                        col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }

        protected override void RefreshLayout()
        {
        }

        /// <summary>
        /// Builds one band of seven columns with widths of 100, 150 or 200. The third argument is
        /// true only for Description, ExchangeRateStr and ConversionRateStr.
        /// </summary>
        protected override rrListLayout GetGridLayout(int index)
        {
            var layout = new rrListLayout();
            rrGridBand band = layout.AddBand();

            band.AddColumn("ID", 100, false, false, false);
            band.AddColumn("Description", 100, true, false, false);
            band.AddColumn("ExchangeRateStr", 150, true, false, false);
            band.AddColumn("Code", 200, false, false, false);
            band.AddColumn("HQID", 100, false, false, false);
            band.AddColumn("LocaleID", 200, false, false, false);
            band.AddColumn("ConversionRateStr", 150, true, false, false);
            return layout;
        }

        private void GridCellButtonClick(object sender, CellEventArgs e)
        {
        }

        /// <summary>
        /// No key is handled here; every click goes to the base handler.
        /// </summary>
        protected override void ToolbarClicked(ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                default:
                    base.ToolbarClicked(e);
                    break;
            }
        }

        /// <summary>
        /// The empty override means toolbar value changes are not passed on to the base
        /// ToolbarValueChanged.
        /// </summary>
        protected override void ToolbarValueChanged(ToolEventArgs e)
        {
        }

        #endregion

        #region Abstract Class Implementations

        /// <summary>
        /// Opens the card in ADD mode with 0 as the record key; the dialog is shown only when
        /// OpenRecord returns true.
        /// </summary>
        protected override void AddRecord()
        {
            InitCardForm();

            if (frmCurr.OpenRecord(CardFormAction.ADD, 0))
            {
                frmCurr.ShowDialog();
            }
        }

        /// <summary>
        /// Loads the current record into the card in ADD mode; the dialog is shown only when
        /// OpenCurrent succeeds.
        /// </summary>
        protected override void CopyRecord()
        {
            InitCardForm();

            if (frmCurr.OpenCurrent(CardFormAction.ADD))
            {
                frmCurr.ShowDialog();
            }
        }

        /// <summary>
        /// With no active row it returns before the card is created or reused.
        /// </summary>
        protected override void EditRecord()
        {
            if (ActiveDataRowObject == null)
            {
                return;
            }

            InitCardForm();

            if (frmCurr.OpenCurrent(CardFormAction.EDIT))
            {
                frmCurr.ShowDialog();
            }
        }

        #endregion

        #region Private/Protected Subroutines

        /// <summary>
        /// Creates the card only while frmCurr is null, so AddRecord, CopyRecord and EditRecord all
        /// reuse the same instance until FormUnloaded disposes it.
        /// </summary>
        private void InitCardForm()
        {
            if (frmCurr == null)
            {
                frmCurr = FormFactory.CreateCard<frmCurrency>(CTX);
                frmCurr.RecordList = this;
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

        #endregion

        #region Public Subroutines

        public void Prepare(bool active, bool account)
        {
        }

        public void Prepare(borCurrenciesBase bor)
        {
        }

        #endregion

        /// <summary>
        /// Designer layout: a 400 by 340 client area with the list panels and command panel stacked
        /// at x = 8, the status bar along the bottom, and a fixed "Currencies" title.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList0
            // 
            this.pnlList0.Size = new System.Drawing.Size(384, 12);
            // 
            // pnlList1
            // 
            this.pnlList1.Location = new System.Drawing.Point(8, 187);
            this.pnlList1.Size = new System.Drawing.Size(384, 89);
            // 
            // pnlList2
            // 
            this.pnlList2.Location = new System.Drawing.Point(8, 276);
            this.pnlList2.Size = new System.Drawing.Size(384, 12);
            // 
            // pnlCommand
            // 
            this.pnlCommand.Location = new System.Drawing.Point(8, 288);
            this.pnlCommand.Size = new System.Drawing.Size(384, 32);
            // 
            // ultraSB
            // 
            this.ultraSB.Location = new System.Drawing.Point(0, 320);
            this.ultraSB.Size = new System.Drawing.Size(400, 20);
            // 
            // txtSearch
            // 
            this.txtSearch.Size = new System.Drawing.Size(0, 21);
            // 
            // frmCurrenciesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(400, 340);
            this.Name = "frmCurrenciesList";
            this.Text = "Currencies";
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
