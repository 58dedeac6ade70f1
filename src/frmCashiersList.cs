/*
 * Shows cashier records in a paged grid and opens a cashier card dialog to add, copy or edit one.
 * A status drop-down narrows the grid to active or inactive cashiers. The constructor fills the
 * cmbFilter combo and creates the grid value lists. The other overrides are frmBaseListView hooks
 * that shape the grid's columns, sort order and toolbar state. Toolbar clicks go through
 * ToolbarClicked, which refuses copy and delete to cashiers with manager but not administrator
 * rights, and stops cashiers deleting their own record. The card form is held in frmCash and
 * disposed when the list unloads.
 */
#region namespaces

using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;
using MELDADEX.Framework;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;
using MELDADEX.APP.Admin.Resource;
using MELDADEX.APP.Forms.Controls.Grid;
using MELDADEX.APP.DB;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.BO;

#endregion

namespace MELDADEX.RMS.Forms //Project Name
{
    public class frmCashiersList : frmBaseListView
    {
        #region Variables

        /// <summary>
        /// Form identifier, copied into FormID by the constructor.
        /// </summary>
        public const Int32 FORM_ID = 941000135; //941000135;
        private const string RES_PREFIX = "FRM_CASHIERS_";
        private readonly boCashiersList BO;
        private readonly ModuleContext CTX;
        /// <summary>
        /// Card dialog for one cashier; InitCardForm replaces it before every add, copy or edit,
        /// and FormUnloaded disposes the last one.
        /// </summary>
        private frmCashiers frmCash;

        /// <summary>
        /// Grid value lists built in the constructor with DataValue display, so cells show their
        /// raw values; LayoutGrid attaches vlName, vlNumber and vlTelephone to their columns.
        /// </summary>
        private ValueList vlName;
        private ValueList vlNumber;
        private ValueList vlTelephone;
        private ValueList vlInactive;

        private borCashiersEdit BOR;

        #endregion

        #region Properties

        /// <summary>
        /// Localized list title read by resource key; the constructor sets the window text from a
        /// different resource instead.
        /// </summary>
        public static string FORM_NAME
        {
            get { return MELDADEX.RMS.Common.ResRmsText.Text("FRM_CASHIERS_LIST"); }
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// The base form checks this manager right key; the cashier list uses the users right from
        /// the people and security setup.
        /// </summary>
        protected override string GetManagerRightKey
        {
            get
            {
                return MELDADEX.APP.Common.ManagerRights.Setup.PeopleAndSecurity.USERS;
            }
        }

        /// <summary>
        /// Holds the same context as CTX; ToolbarClicked reads the signed-in cashier's rights from
        /// its Access.
        /// </summary>
        private ModuleContext _context;

        public frmCashiersList(ModuleContext context)
            : base(context)
        {
            // Anchoring only to top and left keeps the search box at a fixed size and position
            // when the form is resized.
            txtSearch.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
            _context = context;

            ((ComboBoxTool)this.ToolBar.Tools["cmbFilter"]).ToolValueChanged += new ToolEventHandler(frmCashiersList_ToolValueChanged);
            ((ComboBoxTool)this.ToolBar.Tools["cmbFilter"]).ValueList.ValueListItems.Add(EnumStatusInfo.Active, AppResource.CHK_ACTIVE);
            ((ComboBoxTool)this.ToolBar.Tools["cmbFilter"]).ValueList.ValueListItems.Add(EnumStatusInfo.Inactive, AppResource.CARD_COLUMN_INACTIVE);
            ((ComboBoxTool)this.ToolBar.Tools["cmbFilter"]).ValueList.ValueListItems.Add(EnumStatusInfo.All, AppResource.CMD_ALL);
            ((ComboBoxTool)this.ToolBar.Tools["cmbFilter"]).SelectedIndex = (int)EnumStatusInfo.All;

            // The filter items above are added in the order Active, Inactive, All, so each item's
            // index equals its EnumStatusInfo value, and starting at index 2 shows every cashier.
            MinimumSize = new System.Drawing.Size(640, 400);

            FormID = FORM_ID;
            CTX = context;
            BO = GetObject<boCashiersList>(context.Context);
            ListConfig.DefaultSettings.AutoFit = rrGridAutoFit.Off;
            // The list loads records in pages rather than all at once.
            ListConfig.RecLimitType = rrListRecLimitType.WithPaging;

            vlName = ListGrid.DisplayLayout.ValueLists.Add("Name");
            vlName.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;

            vlNumber = ListGrid.DisplayLayout.ValueLists.Add("Number");
            vlNumber.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;

            vlInactive = ListGrid.DisplayLayout.ValueLists.Add("Inactive");
            vlInactive.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;

            vlTelephone = ListGrid.DisplayLayout.ValueLists.Add("Telephone");
            vlTelephone.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DataValue;

            // The handler has an empty body, so cell button clicks in the grid have no effect
            // here.
            ListGrid.ClickCellButton += new CellEventHandler(GridCellButtonClick);
            this.Text = MELDADEX.APP.Resources.AppResource.MNU_SEC_USER1;
        }

        /// <summary>
        /// Copy and delete are screened against the signed-in cashier's privileges before they
        /// reach the base handler. Refresh and the grid menu commands are handled here. All other
        /// keys go straight to base.
        /// </summary>
        protected override void ToolbarClicked(ToolClickEventArgs e)
        {
            // This is null when the context's access manager is not the RMS one; copy and delete
            // then go to base with no rights check.
            var objAccessRMS = _context.Context.Access as ContextAccessManagerRms;

            switch (e.Tool.Key)
            {
                // Copy
                case "RecCopy":
                    if ((objAccessRMS != null))
                    {
                        // Example: a cashier with Manager_Rights true and Administrator_Rights
                        // false gets MSG_COPY_RIGHTS and the copy never reaches base. An
                        // administrator copies normally, whatever the manager flag.
                        if (objAccessRMS._Cashier.PrivilegesOptions.Manager_Rights && !objAccessRMS._Cashier.PrivilegesOptions.Administrator_Rights)
                        {
                            MessageBox.Show(MELDADEX.APP.Resources.AppResource.MSG_COPY_RIGHTS, MELDADEX.APP.Resources.AppResource.TITLE_SECURITYMODE, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                            return;
                        }
                    }
                    base.ToolbarClicked(e);
                    break;
                // Delete
                case "RecDel":

                       if ((objAccessRMS != null) )
                        {
                            if (objAccessRMS._Cashier.PrivilegesOptions.Manager_Rights && !objAccessRMS._Cashier.PrivilegesOptions.Administrator_Rights)
                            {
                                MessageBox.Show(MELDADEX.APP.Resources.AppResource.MSG_DELETE_ADMINRIGHTS, MELDADEX.APP.Resources.AppResource.TITLE_SECURITYMODE, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                // Compares the active row's ID cell with the signed-in cashier's
                                // ID, so a cashier with ID 7 who selects the row with ID 7 is
                                // refused. This is why GetGridLayout keeps the hidden ID column.
                                if (objAccessRMS._Cashier.ID == Convert.ToInt32(ListGrid.ActiveRow.Cells["ID"].Value))
                                {
                                    MessageBox.Show(MELDADEX.APP.Resources.AppResource.MSG_DELETE_RIGHTS, MELDADEX.APP.Resources.AppResource.TITLE_SECURITYMODE, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                                    //if yes  - current logined user ,can't delete;
                                }
                                else
                                {
                                    base.ToolbarClicked(e);
                                }
                            }
                        }
                    else
                    {
                        base.ToolbarClicked(e);
                    }
                    // Open runs after every delete path, including after a refusal message has
                    // been shown.
                    Open();
                    break;
                // Edit
                case "RecEdit":

                    // Add
                case "RecAdd":
                    // RecEdit has no statements of its own and falls through to RecAdd, so both
                    // keys go to the base handler.
                    base.ToolbarClicked(e);
                    break;

                case "GridSave":
                case "GridView":
                case "GridOpt":
                    // Saving, choosing and configuring grid views go to GridMenuManager together
                    // with _gvm, not to the base handler.
                    GridMenuManager.ToolbarClicked(_gvm, e);
                    break;

                // Refresh
                case "Refresh":
                    // Refresh reloads the list through RefreshData instead of the base handler.
                    RefreshData();
                    break;

                default:
                    base.ToolbarClicked(e);
                    break;
            }
        }

        protected override void FormUnloaded()
        {
            base.FormUnloaded();

            // The card form last created by InitCardForm is held here and disposed.
            if (frmCash != null)
            {
                frmCash.Dispose();
                frmCash = null;
            }
        }

        protected override void BindForm()
        {
            base.BindForm();
        }

        /// <summary>
        /// After the base layout, this list makes the cmbFilter combo visible. It then enables the
        /// four toolbar command groups before ValidateToolBarCommand runs.
        /// </summary>
        protected override void LayoutForm(ListFormAction action)
        {
            base.LayoutForm(action);

            ((ComboBoxTool)this.ToolBar.Tools["cmbFilter"]).SharedProps.Visible = true;

            EnableToolBarCommand(frmBaseList.ToolbarCommand.Clicked);
            EnableToolBarCommand(frmBaseList.ToolbarCommand.ValueChanged);
            EnableToolBarCommand(frmBaseList.ToolbarCommand.Navigate);
            EnableToolBarCommand(frmBaseList.ToolbarCommand.Activate);

            ValidateToolBarCommand();
        }

        protected override void OpenList(string param)
        {
            Prepare(true, false);
        }

        /// <summary>
        /// Sorts band 0 by Name in ascending order (the second argument is descending = false) and
        /// words the search label for the name column.
        /// </summary>
        protected override bool InitSortOrder()
        {
            ListGrid.DisplayLayout.Bands[0].SortedColumns.Add("Name", false);
            lblSearch.Text = string.Format(ResAppText.Text("FRM_LIST_SEARCH1"), AppResource.FRM_SELECT_NAME);
            return true;
        }

        /// <summary>
        /// Captions the known columns from resources and attaches value lists to Name, Number and
        /// Telephone. Any column whose key is not listed in the switch is hidden and kept out of
        /// the column chooser.
        /// </summary>
        protected override void LayoutGrid(UltraGridLayout layout)
        {
            FormHelper.GetCurrencyFormat();

            base.LayoutGrid(layout);

            foreach (UltraGridColumn col in layout.Bands[0].Columns)
            {
                switch (col.Key)
                {
                    case "Name":
                        col.Header.Caption = AppResource.FRM_SELECT_NAME;
                        col.ValueList = vlName;
                        break;
                    case "Number":
                        col.Header.Caption = AppResource.SALESREP_COLUMN_NUMBER;
                        col.ValueList = vlNumber;
                        break;
                    case "FloorLimit":
                        // "C" is the .NET currency format for the current culture; under en-US,
                        // 1234.5 shows as $1,234.50.
                        col.Format = "C";
                        col.Header.Caption = AppResource.COL_FLOOR_LIMIT;
                        break;
                    case "ReturnLimit":
                        col.Format = "C";
                        col.Header.Caption = AppResource.COL_RETURN_LIMIT;
                        break;
                    case "CashDrawerNumber":
                        col.Header.Caption = AppResource.COL_CASH_DRAWER_NO;
                        break;
                    case "EmailAddress":
                        col.Header.Caption = AppResource.COL_EMAIL_ADDRESS;
                        break;
                    case "MaxOverShortAmount":
                        col.Header.Caption = AppResource.COL_MAX_OVERSHORT_AMT;
                        break;
                    case "MaxOverShortPercent":
                        col.Header.Caption = AppResource.COL_MAX_OVERSHORT_PERCENT;
                        break;
                    case "OverShortLimitType":
                        col.Header.Caption = AppResource.COL_OVERSHORT_LIMIT_TYPE;
                        break;
                    case "Inactive":
                        col.Header.Caption = AppResource.CARD_COLUMN_INACTIVE;
                        break;
                    case "Telephone":
                        col.Header.Caption = AppResource.SALESREP_COLUMN_TELEPHONE;
                        col.ValueList = vlTelephone;
                        break;
                    case "POSCode":
                        col.Header.Caption = AppResource.LBL_RMHPOSROLE;
                        break;
                    case "StoreManagerCode":
                        col.Header.Caption = AppResource.LBL_STOREMANAGERROLE;
                        break;
                    // Among the columns from GetGridLayout, this hides ID, HQID, LastUpdated,
                    // StoreID, Password, SecurityLevel, Privileges, FailedLogonAttempts,
                    // PasswordChangedDate, PasswordResetFlag and POSTaskpad.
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
        /// Builds one band of 24 columns, each 100 wide. The third argument is true only for Name,
        /// Number, Inactive, Telephone, POSCode and StoreManagerCode.
        /// </summary>
        protected override rrListLayout GetGridLayout(int index)
        {
            var layout = new rrListLayout();
            rrGridBand pmsBand = layout.AddBand();

            // ToolbarClicked reads this column to stop cashiers deleting themselves, so it must
            // stay in the layout even though LayoutGrid hides it.
            pmsBand.AddColumn("ID", 100, false, false, false);
            pmsBand.AddColumn("Name", 100, true, false, false);
            pmsBand.AddColumn("Number", 100, true, false, false);
            pmsBand.AddColumn("Inactive", 100, true, false, false);
            pmsBand.AddColumn("Telephone", 100, true, false, false);
            pmsBand.AddColumn("HQID", 100, false, false, false);
            pmsBand.AddColumn("LastUpdated", 100, false, false, false);
            pmsBand.AddColumn("StoreID", 100, false, false, false);
            pmsBand.AddColumn("Password", 100, false, false, false);
            pmsBand.AddColumn("FloorLimit", 100, false, false, false);
            pmsBand.AddColumn("ReturnLimit", 100, false, false, false);
            pmsBand.AddColumn("CashDrawerNumber", 100, false, false, false);
            pmsBand.AddColumn("SecurityLevel", 100, false, false, false);
            pmsBand.AddColumn("Privileges", 100, false, false, false);
            pmsBand.AddColumn("EmailAddress", 100, false, false, false);
            pmsBand.AddColumn("FailedLogonAttempts", 100, false, false, false);
            pmsBand.AddColumn("MaxOverShortAmount", 100, false, false, false);
            pmsBand.AddColumn("MaxOverShortPercent", 100, false, false, false);
            pmsBand.AddColumn("OverShortLimitType", 100, false, false, false);
            pmsBand.AddColumn("PasswordChangedDate", 100, false, false, false);
            pmsBand.AddColumn("PasswordResetFlag", 100, false, false, false);
            pmsBand.AddColumn("POSTaskpad", 100, false, false, false);
            pmsBand.AddColumn("POSCode", 100, true, false, false);
            pmsBand.AddColumn("StoreManagerCode", 100, true, false, false);

            return layout;
        }

        private void GridCellButtonClick(object sender, CellEventArgs e)
        {
        }

        #endregion

        #region Abstract Class Implementations

        /// <summary>
        /// Opens a fresh card in ADD mode with 0 as the record key; the dialog is shown only when
        /// OpenRecord returns true.
        /// </summary>
        protected override void AddRecord()
        {
            InitCardForm();

            if (frmCash.OpenRecord(CardFormAction.ADD, 0))
            {
                frmCash.ShowDialog();
            }
        }

        /// <summary>
        /// Loads the current record into a fresh card in ADD mode; the dialog is shown only when
        /// OpenCurrent succeeds.
        /// </summary>
        protected override void CopyRecord()
        {
            InitCardForm();

            if (frmCash.OpenCurrent(CardFormAction.ADD))
            {
                frmCash.ShowDialog();
            }
        }

        /// <summary>
        /// With no active row it returns before a card is created, so an earlier frmCash is left as
        /// it was.
        /// </summary>
        protected override void EditRecord()
        {
            if (ActiveDataRowObject == null)
            {
                return;
            }

            InitCardForm();

            if (frmCash.OpenCurrent(CardFormAction.EDIT))
            {
                frmCash.ShowDialog();
            }
        }

        #endregion

        #region Private/Protected Subroutines

        /// <summary>
        /// AddRecord, CopyRecord and EditRecord call this first, so frmCash is set whenever they
        /// use it.
        /// </summary>
        private void InitCardForm()
        {
            // Creates a new card form on every call and disposes any earlier one.
            if (frmCash != null) frmCash.Dispose();
            frmCash = FormFactory.CreateCard<frmCashiers>(CTX);
            frmCash.RecordList = this;
        }

        protected override void UpdateListStatus()
        {
            base.UpdateListStatus();

            MELDADEX.APP.Core.Shared.Contracts.DatabaseType databaseType = MELDADEX.APP.Core.Shared.AppSettings.Database.DatabaseType;

            //delete is enabled only when the database type is "server"
            bool isDatabaseServer = (databaseType == MELDADEX.APP.Core.Shared.Contracts.DatabaseType.Server);

            // The &= keeps the base decision but can only turn delete off. With a non-server
            // database the button is disabled even if base enabled it; with a server database, the
            // base value stands.
            btnRecDel.SharedProps.Enabled &= isDatabaseServer;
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

        public void Prepare(borCashiersBase bor)
        {
        }

        #endregion

        /// <summary>
        /// The values 0, 1 and 2 match the combo's item indexes, and ChangesForFilter compares the
        /// first two with the Inactive column.
        /// </summary>
        private enum EnumStatusInfo
        {
            Active,
            Inactive,
            All
        }

        /// <summary>
        /// Designer layout: a 499 by 340 client area with the list panels and command panel stacked
        /// at x = 8 and the status bar along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList0
            // 
            this.pnlList0.Location = new System.Drawing.Point(8, 151);
            this.pnlList0.Size = new System.Drawing.Size(483, 12);
            // 
            // pnlList1
            // 
            this.pnlList1.Location = new System.Drawing.Point(8, 187);
            this.pnlList1.Size = new System.Drawing.Size(483, 89);
            // 
            // pnlList2
            // 
            this.pnlList2.Location = new System.Drawing.Point(8, 276);
            this.pnlList2.Size = new System.Drawing.Size(483, 12);
            // 
            // pnlCommand
            // 
            this.pnlCommand.Location = new System.Drawing.Point(8, 288);
            this.pnlCommand.Size = new System.Drawing.Size(483, 32);
            // 
            // ultraSB
            // 
            this.ultraSB.Location = new System.Drawing.Point(0, 320);
            this.ultraSB.Size = new System.Drawing.Size(499, 20);
            // 
            // txtSearch
            // 
            this.txtSearch.Size = new System.Drawing.Size(0, 21);
            // 
            // frmCashiersList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(499, 340);
            this.Name = "frmCashiersList";
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passes the combo's selected index rather than its item value; the two agree because of
        /// the order in which the items were added.
        /// </summary>
        private void frmCashiersList_ToolValueChanged(object sender, ToolEventArgs e)
        {
            ChangesForFilter(((ComboBoxTool)this.ToolBar.Tools["cmbFilter"]).SelectedIndex);
        }

        /// <summary>
        /// Turns a filter index into a filter on the list view and reloads the grid.
        /// </summary>
        public void ChangesForFilter(int status)
        {
            // Example: Active (0) filters to Inactive == 0, Inactive (1) filters to Inactive == 1,
            // and All (2) clears all filters.
            if (status < (int)EnumStatusInfo.All)
            {
                // Before the list exists there is nothing to filter, so neither branch changes
                // anything or refreshes.
                if (_list == null)
                {
                    return;
                }
                var statusFilter = new rrFilterCondition(new rrTableColumn("Inactive", "Inactive", rrTableColumnType.Integer), rrFilterComparisionOperator.Equals, status);
                // Clearing first leaves exactly one status filter, so switching from Active to
                // Inactive replaces the condition instead of stacking both.
                _list.View.Filters.Clear();
                _list.View.Filters.Add(statusFilter);
                _list.View.ApplyFilters();
                RefreshData();
            }
            else
            {
                if (_list != null)
                {
                    _list.View.Filters.Clear();
                    _list.View.ApplyFilters();
                    RefreshData();
                }
             

            }
        }
    }
}
