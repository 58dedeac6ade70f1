/*
 * Provides the card form for adding, copying and editing a cashier record. InitRecord loads a
 * borCashiersEdit through boCashiers and binds it to recSource. It then sets the over/short
 * radios, fills the unbound editors in SetDetails and builds the privilege grid in BindSecurity.
 * The role and taskpad lookup buttons write straight into that record. Picking a POS role
 * overwrites privileges and over/short settings, and clearing it restores the values SetDetails
 * snapshotted. SaveRecord validates the input, copies radios, editors and grid checkboxes back,
 * calls Update, logs password history when the password changed and raises an added or edited
 * event on the application session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using MELDADEX.POP.Common;
using MELDADEX.APP.Forms;
using Contracts = MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.RMSPOP.Common;
using MELDADEX.Fashion.BO;
using MELDADEX.APP.Resources;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared;
using MELDADEX.Entities.ExtendedProperties;
using MELDADEX.Entities.ExtendedProperties.Strategies.NonStrategies;
using MELDADEX.RMSPOP.Forms;
using MELDADEX.RMS.DB;
using MELDADEX.Framework.Factories;
using MELDADEX.Framework.Structural.Models;
using MELDADEX.Store.Core.EntityFramework;
using MELDADEX.Store.Core.EntityFramework.Models;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Card form for one cashier. It overrides the base card's right key, record id, InitRecord and
    /// SaveRecord. Grid rows are addressed by their UserPrivilegesEnum value, so BindSecurity's row
    /// order and the enum are coupled.
    /// </summary>
    public class frmCashiers : MELDADEX.APP.Forms.frmBaseCardRec
    {
        /// <summary>
        /// Assigned to FormID by the context constructor only.
        /// </summary>
        public const int FORM_ID = 941000135;
        /// <summary>
        /// Holds the same ModuleContext as _context. This one is cast to DesktopContext for the
        /// logged-on cashier and to IDatabaseContext for the manager-rights check.
        /// </summary>
        private readonly ModuleContext CTX;
        /// <summary>
        /// Created through ObjectFactory from the module's context. It supplies Init, Copy, Edit
        /// and CheckValidManagerRights.
        /// </summary>
        private readonly boCashiers BO;
        /// <summary>
        /// The record being edited, replaced on every InitRecord. It stays null until a record
        /// loads, and RecordID reports 0 in that state.
        /// </summary>
        private borCashiersEdit BOR;
        private const string RES_PREFIX = "FRM_Cashiers_";
        /// <summary>
        /// Snapshot of BOR.Privileges taken in SetDetails. Clearing the POS role writes it back
        /// into BOR.
        /// </summary>
        private int Temp_Privileges;
        /// <summary>
        /// Snapshot of the loaded over/short type (0 none, 1 amount, anything else percent). The
        /// POS role Delete button uses it to restore the radios.
        /// </summary>
        private int Temp_OverShortLimitType;
        /// <summary>
        /// Loaded over/short amount, restored into txtLimitAmount when the POS role is cleared.
        /// </summary>
        private decimal Temp_MaxOverShortAmount;
        /// <summary>
        /// Loaded over/short percent, restored into txtLimitPercent when the POS role is cleared.
        /// </summary>
        private decimal Temp_MaxOverShortPercent;
        /// <summary>
        /// Read by ValidatePassword for the store's password policy through
        /// POPModule.POPSession.Store.
        /// </summary>
        private ModuleContext _context;
        private IContextLogon _logmgt;
        /// <summary>
        /// Resolved from ServiceProvider in the context constructor. SaveRecord raises the cashier
        /// added or edited event on it.
        /// </summary>
        private ApplicationSession _appSession;

        /// <summary>
        /// Reports the people-and-security USERS right as this card's manager right key.
        /// </summary>
        protected override string GetManagerRightKey
        {
            get
            {
                return ManagerRights.Setup.PeopleAndSecurity.USERS;
            }
        }

        /// <summary>
        /// Runs only the designer setup and resource labels. CTX, BO, _appSession and the handlers
        /// wired in the context constructor are left unset here.
        /// </summary>
        public frmCashiers()
        {
            this.InitializeComponent();
            this.AssignLabel();
        }

        /// <summary>
        /// Handles the mail button on the email box. Empty text does nothing, and an invalid
        /// address sends focus back to the box instead of opening mail. Only a valid address
        /// reaches Mail.NewMail.
        /// </summary>
        private void TxtEmail_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            if (Convert.ToString(this.txtEmail.Value) != "")
            {
                if (!CommonHelper.isValidEmail(this.txtEmail.Text))
                {
                    base.ActiveControl = this.txtEmail;
                }
                else
                {
                    Mail.NewMail(this.txtEmail.Text);
                }
            }
        }

        /// <summary>
        /// Styles the grid each time it lays out a new data source. Column 0 is BindSecurity's
        /// Int16 Allowed column, shown as a checkbox with a header checkbox. Column 1 is the rights
        /// text, made read-only. HeaderClickAction is reset from the SortMulti set in the designer.
        /// </summary>
        private void ultraGridSecurity_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            e.Layout.Bands[0].Columns[0].Style = ColumnStyle.CheckBox;
            e.Layout.Bands[0].Columns[1].CellActivation = Activation.NoEdit;
            e.Layout.Override.HeaderClickAction = HeaderClickAction.Default;
            e.Layout.Bands[0].Columns["Allowed"].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Always;
        }

        /// <summary>
        /// Public view of RecordID, so it is 0 before a record is loaded.
        /// </summary>
        public int ID
        {
            get
            {
                return this.RecordID;
            }
        }

        /// <summary>
        /// Falls back to 0 while BOR is null, which is also the id an unsaved new cashier carries.
        /// </summary>
        protected override int RecordID
        {
            get
            {
                if (this.BOR == null)
                    return 0;
                return BOR.ID;
            }
        }

        /// <summary>
        /// Keeps focus in the email box by cancelling validation when a non-empty address fails
        /// CommonHelper.isValidEmail. An empty box always passes.
        /// </summary>
        private void txtEmail_Validating(object sender, CancelEventArgs e)
        {
            if ((Convert.ToString(txtEmail.Value) != ""))
            {
                if (!CommonHelper.isValidEmail(this.txtEmail.Text))
                {
                    this.txtEmail.Focus();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Replaces the designer's fixed captions with AppResource strings. Both constructors call
        /// it after InitializeComponent.
        /// </summary>
        private void AssignLabel()
        {
            this.grbUserProperties.Text = AppResource.LBL_USERPROPERTIES;
            this.grbUserDetails.Text = AppResource.LBL_USERDETAILS;
            this.grbRegisterProp.Text = AppResource.GRB_GENERAL_REG_PROP;
            this.grbUserRoles.Text = AppResource.LBL_USERROLES;
            this.grbPOSSetUpOverwrite.Text = AppResource.LBL_POSROLEOVERWRITE;
            this.lblLoginID.Text = AppResource.LBL_LOGINID;
            this.lblUserName.Text = AppResource.LBL_SMTP_USERNAME;
            this.lblTelephone.Text = AppResource.SALESREP_COLUMN_TELEPHONE;
            this.lblEMail.Text = AppResource.LBL_EMAIL;
            this.lblPassword.Text = AppResource.LBL_PASSWORD;
            this.lblCashdrawer.Text = AppResource.COL_CASH_DRAWER;
            this.lblFloorlimit.Text = AppResource.COL_FLOOR_LIMIT;
            this.lblReturnlimit.Text = AppResource.COL_RETURN_LIMIT;
            this.chkInactive.Text = AppResource.CHK_CASHIER_IS_INACTIVE;
            this.lblRMHPOSRole.Text = AppResource.LBL_RMHPOSROLE;
            this.lblStoreManagerRole.Text = AppResource.LBL_STOREMANAGERROLE;
            this.rdLimitPercent.Text = AppResource.RD_LIMIT_PERCENT;
            this.lblGenPOS.Text = AppResource.LBL_GENERAL_POS;
        }

        /// <summary>
        /// Enables or disables the detail, register, role, privilege-grid and over/short boxes
        /// together. grbPOSSetUpOverwrite itself is not touched, only the two boxes inside it.
        /// </summary>
        private void ActivateUser(bool _enableUser)
        {
            this.grbUserDetails.Enabled = _enableUser;
            this.grbRegisterProp.Enabled = _enableUser;
            this.grbUserRoles.Enabled = _enableUser;
            this.ultraGroupBox1.Enabled = _enableUser;
            this.ultraGroupBox2.Enabled = _enableUser;
        }

        /// <summary>
        /// Stops the logged-on cashier from marking their own record inactive. It compares the
        /// session cashier's Number with txtLoginID. In that case Checked is reset to false, which
        /// raises this handler again; the else branch then shows the active-user text and
        /// re-enables the boxes.
        /// </summary>
        private void chkInactive_CheckedChanged(object sender, EventArgs e)
        {
            if (chkInactive.Checked && ((DesktopContext)CTX.Context)._access._Cashier.Number == this.txtLoginID.Text)
            {
                MessageBox.Show(AppResource.MSG_CASHIER_INACTIVE, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                chkInactive.Checked = false;
            }
            else
            {
                if (chkInactive.Checked)
                {
                    this.lblUserStatus.Text = AppResource.MSG_INACTIVE_USER;
                    this.ActivateUser(false);
                }
                else
                {
                    this.lblUserStatus.Text = AppResource.MSG_ACTIVE_USER;
                    this.ActivateUser(true);
                }
            }
        }

        /// <summary>
        /// Sets up the working form. FormID, both context fields, BO and the session are set before
        /// InitializeComponent. After it, the copy button is enabled, a mail image goes on
        /// txtEmail's right button, the cash drawer list is filled, currency masks are applied and
        /// the event handlers are wired.
        /// </summary>
        public frmCashiers(ModuleContext context) : base(context)
        {
            this.FormID = FORM_ID;
            this.CTX = context;
            this.BO = (boCashiers)ObjectFactory.GetObject(typeof(boCashiers), context.Context);
            _appSession = (ApplicationSession)ServiceProvider.Instance.GetObject(typeof(ApplicationSession));
            _context = context;
            this.InitializeComponent();
            this.btnRecCopy.SharedProps.Enabled = true;
            this.txtEmail.ButtonsRight[0].Appearance.Image = ImgAppCore.Mail;
            // Fills the cash drawer list with DrawerNumber values, so cmbCashdrawer.Value can
            // later be cast back to DrawerNumber in SaveRecord.
            FormOptionText.StringToValueListCollection(typeof(MELDADEX.APP.Core.Shared.Contracts.DrawerNumber), this.cmbCashdrawer.Items, RMS.Common.rhCashiers.Option.Text.CashDrawerNumber(false));
            this.lblLoginID.Text = RMS.Common.rhCashiers.Field.Number;
            // The same currency mask is applied to both the floor and return limit editors.
            string strCurrencyMask = FormHelper.GetCurrencyMask(0, true);
            this.txtFloorLimit.MaskInput = strCurrencyMask;
            this.txtReturnLimit.MaskInput = strCurrencyMask;
            AssignLabel();

            // These handlers are attached here rather than in the designer. An instance built with
            // the parameterless constructor only has the designer-wired BeforeCellUpdate and
            // chkInactive handlers.
            this.txtRMHPOSRole.EditorButtonClick += new EditorButtonEventHandler(txtRMHPOSRole_EditorButtonClick);
            this.txtMELDADEXStoreManagerRole.EditorButtonClick += new EditorButtonEventHandler(txtMELDADEXStoreManagerRole_EditorButtonClick);
            this.ultraGridSecurity.InitializeLayout += new InitializeLayoutEventHandler(ultraGridSecurity_InitializeLayout);
            this.rdNoLimit.CheckedChanged += new System.EventHandler(rdNoLimit_CheckedChanged);
            this.rdLimitPercent.CheckedChanged += new System.EventHandler(rdLimitPercent_CheckedChanged);
            this.rdLimitAmount.CheckedChanged += new System.EventHandler(rdLimitAmount_CheckedChanged);
            this.txtEmail.EditorButtonClick += new EditorButtonEventHandler(TxtEmail_EditorButtonClick);
            this.txtPOSTaskpad.EditorButtonClick += new EditorButtonEventHandler(txtPOSTaskpad_EditorButtonClick);
            this.txtEmail.Validating += new CancelEventHandler(txtEmail_Validating);
            this.ultraGridSecurity.CellChange += new CellEventHandler(ultraGridSecurity_CellChange);
            this.ultraGridSecurity.AfterCellUpdate += new CellEventHandler(ultraGridSecurity_AfterCellUpdate);
             
        }

        /// <summary>
        /// Gives the max discount amount and percent rows a numeric mask of eight integer places
        /// and the culture's decimal places. For example, with NumberDecimalDigits of 2 the mask is
        /// "nnnnnnnn.nn". Rows are matched on column 1's text, and the mask is set on column 3's
        /// Column, so it applies to that whole column.
        /// </summary>
        private void ExtendedObject_FormatExtendedGrid(UltraGrid grid)
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;

            var sb = new System.Text.StringBuilder();
            sb.Append("".PadRight(8, 'n'));
            sb.Append("." + "".PadRight(culture.NumberFormat.NumberDecimalDigits, 'n'));

            foreach (var row in grid.Rows)
            {
                if (row.Cells[1].Text == AppResource.LBL_MAXDISCAMOUT)
                {
                    row.Cells[3].Column.MaskInput = sb.ToString();
                    continue;
                }

                if (row.Cells[1].Text == AppResource.LBL_MAXDISCPERCENT)
                {
                    row.Cells[3].Column.MaskInput = sb.ToString();
                    continue;
                }
            }
        }

        /// <summary>
        /// Handles the taskpad box buttons. lookup runs the taskpad lookup with the current time as
        /// business date and an extra "or A.ID = 1" filter clause; on success it stores the chosen
        /// name and ID. delete resets to ID 1 with the register-default label, the same default
        /// InitRecord gives a new cashier.
        /// </summary>
        private void txtPOSTaskpad_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            switch (e.Button.Key)
            {
                case "lookup":
                    recLookup record = new recLookup() ;
                    DateTime businessDate = DateTime.Now;
                    string whereString = "or A.ID = 1";
                    if ((GlobalRMS.Lookup.POSTaskPad(record, businessDate, whereString)))
                    {
                        this.txtPOSTaskpad.Text = Convert.ToString(record.Name);
                        BOR.POSTaskpad = record.ID;
                    }
                    break;

                case "delete":
                    this.txtPOSTaskpad.Text = AppResource.LBL_USE_REGISTER_DEFAULT;
                    BOR.POSTaskpad = 1;
                    break;
            }
        }

        /// <summary>
        /// Re-applies BindSecurity's rule after any grid cell update. The over/short box is enabled
        /// only while the Z/ZZ reports row, found at its enum index, is checked.
        /// </summary>
        void ultraGridSecurity_AfterCellUpdate(object sender, CellEventArgs e)
        {
            this.ultraGroupBox2.Enabled =Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToGenerateZAndZZReports))].Cells["Allowed"].Value);
        }

        /// <summary>
        /// Leaves edit mode on every cell change, so a checkbox click is committed at once. That
        /// commit runs BeforeCellUpdate and AfterCellUpdate without waiting for the user to leave
        /// the cell.
        /// </summary>
        private void ultraGridSecurity_CellChange(object sender, CellEventArgs e)
        {
            ultraGridSecurity.PerformAction(UltraGridAction.ExitEditMode);
        }

        /// <summary>
        /// Each radio handler acts only when its radio becomes checked, because unchecking the
        /// previous radio also raises CheckedChanged. Amount enables only the amount editor.
        /// </summary>
        private void rdLimitAmount_CheckedChanged(object sender, EventArgs e)
        {
            if (rdLimitAmount.Checked)
            {
                this.txtLimitAmount.Enabled = true;
                this.txtLimitPercent.Enabled = false;
            }
        }

        /// <summary>
        /// Percent enables only the percent editor.
        /// </summary>
        private void rdLimitPercent_CheckedChanged(object sender, EventArgs e)
        {
            if (rdLimitPercent.Checked)
            {
                this.txtLimitPercent.Enabled = true;
                this.txtLimitAmount.Enabled = false;
            }
        }

        /// <summary>
        /// No limit disables both editors. Their values are still saved by SaveRecord.
        /// </summary>
        private void rdNoLimit_CheckedChanged(object sender, EventArgs e)
        {
            if (rdNoLimit.Checked)
            {
                this.txtLimitAmount.Enabled = false;
                this.txtLimitPercent.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the manager role box buttons. StoreManagerRole opens the user-role lookup with a
        /// third argument of 0, then copies the selected row's ID into BOR.StoreManagerID and its
        /// Name into the read-only box. Delete blanks the box and sets StoreManagerID to 0.
        /// </summary>
        private void txtMELDADEXStoreManagerRole_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            switch (e.Button.Key)
            {
                case "StoreManagerRole":
                    RMSPOP.Common.ILookupable recordLookup = new recLookup();
                    DateTime businessDate = System.DateTime.Now;
                    if (LookupApp.UserRole(recordLookup, businessDate, 0))
                    {
                        System.Data.DataRowView drvStoreManagerRole = (System.Data.DataRowView)recordLookup.ObjectType;
                        BOR.StoreManagerID = Convert.ToInt32(drvStoreManagerRole["ID"]);
                        txtMELDADEXStoreManagerRole.Value = Convert.ToString(drvStoreManagerRole["Name"]);
                    }
                    break;

                case "Delete":
                    txtMELDADEXStoreManagerRole.Value = "";
                    BOR.StoreManagerID = 0;
                    break;
            }
        }

        /// <summary>
        /// Handles the POS role box buttons. POSRole looks up a role (third argument 1) and copies
        /// its ID, Privileges and over/short fields into BOR; setting the radios also runs their
        /// handlers. Delete restores the snapshot taken when the card loaded, not the state before
        /// the last pick. For example, a card loaded with type 1 and amount 50 that then picks a
        /// percent role returns to the amount radio and 50.
        /// </summary>
        private void txtRMHPOSRole_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            switch (e.Button.Key)
            {
                case "POSRole":
                    RMSPOP.Common.ILookupable recordLookup = new recLookup();
                    DateTime businessDate = DateTime.Now;
                    if (LookupApp.UserRole(recordLookup, businessDate,1))
                    {
                        DataRowView drvRMHPOSRole = (DataRowView)recordLookup.ObjectType;
                        BOR.POSRoleID = Convert.ToInt32(drvRMHPOSRole["ID"]);
                        txtRMHPOSRole.Value = Convert.ToString(drvRMHPOSRole["Name"]);
                        BOR.Privileges = Convert.ToInt32(drvRMHPOSRole["Privileges"]);
                        BOR.OverShortLimitType = Convert.ToInt32(drvRMHPOSRole["OverShortLimitType"]);
                        BOR.MaxOverShortAmount = Convert.ToDecimal(drvRMHPOSRole["MaxOverShortAmount"]);
                        BOR.MaxOverShortPercent = Convert.ToDecimal(drvRMHPOSRole["MaxOverShortPercent"]);
                        // SaveRecord reads the over/short settings back from the radios and boxes.
                        this.rdNoLimit.Checked = BOR.OverShortLimitType == 0;
                        this.rdLimitAmount.Checked = BOR.OverShortLimitType == 1;
                        this.rdLimitPercent.Checked = BOR.OverShortLimitType == 2;
                        this.txtLimitAmount.Value = BOR.MaxOverShortAmount;
                        this.txtLimitPercent.Value = BOR.MaxOverShortPercent;
                        // Rebuilds the grid after Privileges has been replaced. The old grid's
                        // checkbox edits are discarded with its table.
                        BindSecurity();
                    }
                    break;

                case "Delete":
                    this.txtRMHPOSRole.Text = "";
                    BOR.POSRoleID = 0;
                    this.txtLimitAmount.Value = Temp_MaxOverShortAmount;
                    this.txtLimitPercent.Value = Temp_MaxOverShortPercent;

                    if (Temp_OverShortLimitType == 0)
                    {
                        this.rdNoLimit.Checked = true;
                        this.txtLimitAmount.Enabled = false;
                        this.txtLimitPercent.Enabled = false;
                        this.rdLimitAmount.Checked = false;
                        this.rdLimitPercent.Checked = false;
                    }
                    else if (Temp_OverShortLimitType == 1)
                    {
                        this.rdNoLimit.Checked = false;
                        this.rdLimitPercent.Checked = false;
                        this.rdLimitAmount.Checked = true;
                        this.txtLimitPercent.Enabled = false;
                        this.txtLimitAmount.Enabled = true;
                        this.txtLimitAmount.Text = Convert.ToString(Temp_MaxOverShortAmount);
                    }
                    else
                    {
                        this.rdNoLimit.Checked = false;
                        this.rdLimitAmount.Checked = false;
                        this.rdLimitPercent.Checked = true;
                        this.txtLimitAmount.Enabled = false;
                        this.txtLimitPercent.Enabled = true;
                        this.txtLimitPercent.Text = Convert.ToString(Temp_MaxOverShortPercent);
                    }
                    // Puts back the loaded Privileges before BindSecurity rebuilds the grid from
                    // BOR.
                    BOR.Privileges = Temp_Privileges;
                    BindSecurity();
                    break;
            }
        }

        /// <summary>
        /// Password as last loaded by InitRecord, used by SaveRecord to detect a change. It is
        /// static, so every instance of this form shares one value.
        /// </summary>
        static string previousPassword;

        /// <summary>
        /// Saves the card and returns false to keep it open. The order is: password policy, email,
        /// over/short type, manager-rights check, copying editors and grid flags into BOR, Update,
        /// then re-reading the stored record. That re-read feeds the password history entry and the
        /// add or edit event.
        /// </summary>
        protected override bool SaveRecord(int action)
        {
            // Runs before anything is written to BOR, so a policy failure leaves the record
            // untouched.
            if (!this.ValidatePassword())
            {
                this.txtPassword.Focus();
                return false;
            }

            if ((Convert.ToString(this.txtEmail.Value) != ""))
            {
                if (!CommonHelper.isValidEmail(this.txtEmail.Text))
                {
                    this.txtEmail.Focus();
                    return false;
                }
            }
            // Maps the checked radio to the stored type: 0 no limit, 1 amount, 2 percent. If no
            // radio is checked, the type loaded into BOR is kept.
            if (rdNoLimit.Checked)
            {
                BOR.OverShortLimitType = 0;
            }
            if (rdLimitAmount.Checked)
            {
                BOR.OverShortLimitType = 1;
            }
            if (rdLimitPercent.Checked)
            {
                BOR.OverShortLimitType = 2;
            }
            // The context is cast with as, so a context that is not an IDatabaseContext reaches
            // CheckValidManagerRights as null.
            var dbCTX = CTX.Context as MELDADEX.APP.DB.IDatabaseContext;
            // When the rights check fails, the save is refused with the full-access message unless
            // StoreManagerID holds the exact value tested below.
            if(!this.BO.CheckValidManagerRights(dbCTX, this.BOR))
            {
                if (BOR.StoreManagerID != -91933321)
                {
                    MELDADEX.APP.Forms.Dialog.HandleValidation("At least one user must have '<Full Access>' manager role assigned.");
                    return false;
                }
            }
            // These editors are bound to recSource as well. They are copied again explicitly so
            // BOR has their current values before Update.
            BOR.CashDrawerNumber = (Contracts.DrawerNumber)this.cmbCashdrawer.Value;
            BOR.FloorLimit = Convert.ToDecimal(txtFloorLimit.Value);
            BOR.ReturnLimit = Convert.ToDecimal(txtReturnLimit.Value);
            BOR.Inactive = chkInactive.Checked;
            // Both the amount and the percent are stored whatever the type; the type alone says
            // which one applies.
            BOR.MaxOverShortAmount = Convert.ToDecimal(this.txtLimitAmount.Value);
            BOR.MaxOverShortPercent = Convert.ToDecimal(this.txtLimitPercent.Value);
            // Privileges is cleared, and then edit mode is left so a checkbox still being edited
            // is committed before the flags are read.
            BOR.Privileges = 0;
            this.ultraGridSecurity.PerformAction(UltraGridAction.ExitEditMode);
            // Each flag is read from the grid row whose position equals its UserPrivilegesEnum
            // value. This matches the order BindSecurity adds rows. Hidden rows are read too, so
            // they keep the values BindSecurity gave them.
            BOR.PrivilegesOptions.Allowed_ToViewCostInformation = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToViewCostInformation))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToReviewPrintedJournals = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToReviewPrintedJournals))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToExitPOS = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToExitPOS))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToViewSalesGraphs = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToViewSalesGraphs))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToGenerateXReports = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToGenerateXReports))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToEditTimeClockEntries = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToEditTimeClockEntries))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToViewOthersTimeClockEntries = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToViewOthersTimeClockEntries))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToEnterOpeningAmounts = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToEnterOpeningAmounts))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToEnterClosingAmounts = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToEnterClosingAmounts))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Manager_Rights = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Manager_Rights))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToAccessPricing = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToAccessPricing))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToChangeTaxStatus = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToChangeTaxStatus))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToPerformNoSales = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToPerformNoSales))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToPerformDropsAndPayOuts = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToPerformDropsAndPayOuts))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToPutTransactionsOnHold = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToPutTransactionsOnHold))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToPerformCloseouts = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToPerformCloseouts))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Administrator_Rights = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Administrator_Rights))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToGenerateZAndZZReports = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToGenerateZAndZZReports))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToDeleteEntriesFromTransactions = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToDeleteEntriesFromTransactions))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.AllowedToViewAndEditAllCustomers = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.AllowedToViewAndEditAllCustomers))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToPostEmptyTransactions = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToPostEmptyTransactions))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToSellToEmployeesWithDiscounts = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToSellToEmployeesWithDiscounts))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToAbortTransaction = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToAbortTransaction))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToEditTimeClockEntries = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToEditTimeClockEntries))].Cells["Allowed"].Value);
            BOR.PrivilegesOptions.Allowed_ToViewOthersTimeClockEntries = Convert.ToBoolean(ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToViewOthersTimeClockEntries))].Cells["Allowed"].Value);
            // Privileges is rebuilt from the flags just set, replacing the zero written above.
            BOR.Privileges = BOR.PrivilegesOptions.Privileges;
            // Taken before Update, so the event choice below reflects whether the card was opened
            // for a new record.
            bool isNewCashier = BOR.ID == 0;
            BOR.Update();
            // The stored record is read back after Update. Its fields are copied into a
            // recCashiers for the event and password handling.
            Contracts.ICashier cashier = BOR.GetRecord();
            var cashierRecord = new recCashiers
            {
                ID = cashier.ID,
                HQID = cashier.HQID,
                LastUpdated = cashier.LastUpdated,
                Number = cashier.Number,
                StoreID = cashier.StoreID,
                Name = cashier.Name,
                FloorLimit = cashier.FloorLimit,
                ReturnLimit = cashier.ReturnLimit,
                CashDrawerNumber = cashier.CashDrawerNumber,
                SecurityLevel = cashier.SecurityLevel,
                Privileges = cashier.Privileges,
                EmailAddress = cashier.EmailAddress,
                FailedLogonAttempts = cashier.FailedLogonAttempts,
                MaxOverShortAmount = cashier.MaxOverShortAmount,
                MaxOverShortPercent = cashier.MaxOverShortPercent,
                OverShortLimitType = cashier.OverShortLimitType,
                Telephone = cashier.Telephone,
                PasswordResetFlag = cashier.PasswordResetFlag,
                Inactive = cashier.Inactive,
                POSTaskpad = cashier.POSTaskpad,
                TaskpadName = cashier.TaskpadName,
            };

            // Runs only when the stored password differs from the one loaded with the card. The
            // event record gets the password encrypted by the APP.Core Cryptographer, or empty
            // when there is none, and a change date of LastUpdated. The history entry is encrypted
            // by the EntityFramework Cryptographer and stamped with DateTime.Now. When unchanged,
            // cashierRecord.Password is never set.
            if (cashier.Password != previousPassword)
            {
                previousPassword = string.Empty;
                cashierRecord.Password = string.IsNullOrEmpty(cashier.Password) ? string.Empty : MELDADEX.APP.Core.Cryptographer.Encrypt(cashier.Password);
                cashierRecord.PasswordChangedDate = cashier.LastUpdated;

                var cashierId = cashier.ID;
                var password = MELDADEX.Store.Core.EntityFramework.Cryptographer.Encrypt(cashier.Password);

                MELDADEXStoreEntityFramework.Instance.PasswordHistoryService.Create(new PasswordHistoryModel { ID = cashierId, Password = password, LastUpdated = DateTime.Now});
            }


            // A new cashier raises the added event. An existing one raises the edited event only
            // when its StoreID is non-zero.
            if (isNewCashier)
                _appSession.RaiseEvent_onCashierAddedAfter(cashierRecord);
            else if (cashierRecord.StoreID != 0)
                _appSession.RaiseEvent_onCashierEditedAfter(cashierRecord);

            Dialog.HandleValidation(AppResource.MSG_CASHIERUPDATE);
            return true;
        }

        /// <summary>
        /// Applies the store's password policy to txtPassword. An empty box returns true without
        /// any check. Policy values come from the POP session store, converted to bool or Int16.
        /// Reuse is checked in a callback that searches the password history only when
        /// KeepPasswordHistory is above 0, using BOR.ID, which is 0 for a new cashier. On failure
        /// the policy's message is shown and focus returns to the box.
        /// </summary>
        bool ValidatePassword()
        {
            if (!string.IsNullOrEmpty(this.txtPassword.Text))
            {
                var ComplexityRequired = Convert.ToBoolean(_context.POPModule.POPSession.Store.ComplexityRequired);
                var NoOfUpperCase = Convert.ToInt16(_context.POPModule.POPSession.Store.NoOfUpperCase);
                var NoOfNumeric = Convert.ToInt16(_context.POPModule.POPSession.Store.NoOfNumeric);
                var NoOfSpecialChar = Convert.ToInt16(_context.POPModule.POPSession.Store.NoOfSpecialChar);
                var PasswordLength = Convert.ToInt16(_context.POPModule.POPSession.Store.PasswordLength);
                var KeepPasswordHistory = Convert.ToInt16(_context.POPModule.POPSession.Store.KeepPasswordHistory);
                var config = new Configuration_PasswordPolicy
                {
                    NoOfUpperCase = NoOfUpperCase,
                    NoOfNumeric = NoOfNumeric,
                    NoOfSpecialChar = NoOfSpecialChar,
                    PasswordLength = PasswordLength,
                    KeepPasswordHistory = KeepPasswordHistory,
                    ComplexityRequired = ComplexityRequired
                };
                var newPassword = this.txtPassword.Text;
                var validationMessage = string.Empty;
                var cashierId = BOR.ID;

                if (!PasswordPolicesFactory.Validate(newPassword,
                                                config,
                                                out validationMessage,
                                                passwordReusedCallback: () =>
                {
                    return config.KeepPasswordHistory > 0 && MELDADEXStoreEntityFramework.Instance.PasswordHistoryService
                                                                                              .CheckPasswordHistoryByCashierIDAndPassword(cashierId, newPassword, config.KeepPasswordHistory);
                })
                   )
                {
                    MessageBox.Show(validationMessage, AppResource.PASSWORD_POLICY_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtPassword.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the record for the action. Add with a non-zero ID copies that cashier and clears
        /// Number, so the copy needs its own login ID. Add with 0 starts a fresh record on the
        /// register-default taskpad (ID 1). Any other action edits the given ID. It returns false
        /// when no record could be made.
        /// </summary>
        protected override bool InitRecord(CardFormAction action, int ID)
        {
            if (action == CardFormAction.Add)
            {
                base.ActiveControl = this.txtLoginID;
            }

            if (action == CardFormAction.Add)
            {
                if (ID != 0)
                {
                    this.BOR = this.BO.Copy(ID, borCashiersEditMode.CopyID);
                    if (this.BOR == null) return false;
                    this.BOR.Number = "";
                }
                else
                {
                    this.BOR = this.BO.Init();
                    this.BOR.POSTaskpad = 1;
                    this.BOR.TaskpadName = AppResource.LBL_USE_REGISTER_DEFAULT;
                    this.Text = base.DefaultCaption(action, ResRmsText.Text("FRM_Cashiers_CARD"), this.BOR.Number, "");
                }
            }
            else
            {
                this.BOR = this.BO.Edit(ID, borCashiersEditMode.CopyID);
                if (this.BOR == null) return false;
                this.Text = AppResource.REC_USER_TITLE1 + " : " + this.BOR.Name + " - " + this.BOR.Number;
            }
            // A record that cannot be loaded gives no card.
            if (this.BOR == null) return false;

            // extendedObject is set before base.InitRecord runs.
            extendedObject = new CashierModelExt();

            base.InitRecord(action, ID);
            base.ActiveControl = this.txtLoginID;

            // Points the designer bindings at this record: login, name, telephone, email,
            // password, limits, cash drawer and inactive.
            this.recSource.DataSource = this.BOR;

            // Any type other than 0 or 1 falls to the percent branch. For example, 2 checks
            // rdLimitPercent and shows MaxOverShortPercent.
            if (this.BOR.OverShortLimitType == 0)
            {
                this.rdNoLimit.Checked = true;
                this.txtLimitAmount.Enabled = false;
                this.txtLimitPercent.Enabled = false;
                this.rdLimitAmount.Checked = false;
                this.rdLimitPercent.Checked = false;
            }
            else if (this.BOR.OverShortLimitType == 1)
            {
                this.rdNoLimit.Checked = false;
                this.rdLimitPercent.Checked = false;
                this.rdLimitAmount.Checked = true;
                this.txtLimitPercent.Enabled = false;
                this.txtLimitAmount.Enabled = true;
                this.txtLimitAmount.Text = Convert.ToString(this.BOR.MaxOverShortAmount);
            }
            else 
            {
                this.rdNoLimit.Checked = false;
                this.rdLimitAmount.Checked = false;
                this.rdLimitPercent.Checked = true;
                this.txtLimitAmount.Enabled = false;
                this.txtLimitPercent.Enabled = true;
                this.txtLimitPercent.Text = Convert.ToString(this.BOR.MaxOverShortPercent);
            } 
             
            // SetDetails runs before BindSecurity and before previousPassword is taken, so the POS
            // role Delete snapshot and the save-time password comparison both match the record as
            // loaded.
            SetDetails(this.BOR);
            BindSecurity();
            previousPassword = BOR.Password;

            return true;
        }

        /// <summary>
        /// Fills the editors that recSource does not bind: role codes, over/short masks and values,
        /// and the taskpad name. It also snapshots privileges and over/short settings into the Temp
        /// fields, then asks the base form to format extended properties. InitRecord passes BOR
        /// itself, so the parameter and BOR are the same object here.
        /// </summary>
        private void SetDetails(borCashiersEdit borCashiersEdit)
        {
            this.cmbCashdrawer.Value = borCashiersEdit.CashDrawerNumber;
            this.txtFloorLimit.Value = borCashiersEdit.FloorLimit;
            this.txtReturnLimit.Value = borCashiersEdit.ReturnLimit;
            this.txtRMHPOSRole.Value = borCashiersEdit.POSRoleCode;
            this.txtMELDADEXStoreManagerRole.Value = borCashiersEdit.StoreManagerCode;
            this.txtLimitAmount.MaskInput = FormHelper.GetCurrencyMask(0, true);
            this.txtLimitPercent.MaskInput =  FormHelper.GetWindowSetting_PercentMask();

            this.txtLimitAmount.Value = this.BOR.MaxOverShortAmount;
            this.txtLimitPercent.Value = this.BOR.MaxOverShortPercent;

            Temp_Privileges = BOR.Privileges;
            Temp_OverShortLimitType = BOR.OverShortLimitType;
            Temp_MaxOverShortAmount = this.BOR.MaxOverShortAmount;
            Temp_MaxOverShortPercent = this.BOR.MaxOverShortPercent;
            this.txtPOSTaskpad.Value = borCashiersEdit.TaskpadName;
            base.PerformFormattingOnExtendedProperties();
        }

        /// <summary>
        /// Builds a new two-column table for the privilege grid from BOR.PrivilegesOptions each
        /// time it is called. Boolean flags are stored in the Int16 Allowed column, so true becomes
        /// 1. It adds 23 rows in a fixed order, because SaveRecord, AfterCellUpdate and the hiding
        /// below find rows by UserPrivilegesEnum value.
        /// </summary>
        private void BindSecurity()
        {
            DataTable tableSecurity = new DataTable();
            DataColumn colAllowed = new DataColumn("Allowed", typeof(System.Int16));
            colAllowed.Caption = AppResource.COL_ALLOWED;
            tableSecurity.Columns.Add(colAllowed);

            DataColumn colRights = new DataColumn("Rights", typeof(String));
            colRights.Caption = AppResource.COL_CASHIERRIGHT;
            tableSecurity.Columns.Add(colRights);

            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToViewCostInformation, AppResource.PRIVILEGES_ALLOWEDTOVIEWCOSTINFOR });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToReviewPrintedJournals, AppResource.PRIVILEGES_ALLOWEDTOREVIEWPRINTEDJOURNALS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToExitPOS, AppResource.PRIVILEGES_ALLOWEDTOEXITPOS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToViewSalesGraphs, AppResource.PRIVILEGES_ALLOWEDTOVIEWSALESGRAPHS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToGenerateXReports, AppResource.PRIVILEGES_ALLOWDTOGENERATEXREPORTS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToEditTimeClockEntries, AppResource.PRIVILEGES_ALLOWEDTOEDITTIMECLOCKENTRIES });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToViewOthersTimeClockEntries, AppResource.PRIVILEGES_ALLOWEDTOVIEWOTHERSTIMECLOCKENTRIES });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToEnterOpeningAmounts, AppResource.PRIVILEGES_ALLOWEDTOENTEROPENINGAMT });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToEnterClosingAmounts, AppResource.PRIVILEGES_ALLOWEDTOENTERCLOSINGAMT });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Manager_Rights, AppResource.PRIVILEGES_MANAGERRIGHTS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToAccessPricing, AppResource.PRIVILEGES_ALLOWEDTOACCESSPRICING });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToChangeTaxStatus, AppResource.PRIVILEGES_ALLOWEDTOCHANGETAXSTATUS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToPerformNoSales, AppResource.PRIVILEGES_ALLOWEDTOPERFORMNOSALES });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToPerformDropsAndPayOuts, AppResource.PRIVILEGES_ALLOWEDTOPERFORMDROPSANDPAYOUTS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToPutTransactionsOnHold, AppResource.PRIVILEGES_ALLOWEDTOPUTTRANSONHOLD });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToPerformCloseouts, AppResource.PRIVILEGES_ALLOWEDTOPERFORMCLOSEOUTS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Administrator_Rights, AppResource.PRIVILEGES_ADMINRIGHTS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToGenerateZAndZZReports, AppResource.PRIVILEGES_ALLOWEDTOGENERATEZANDZZREPORTS });
            
            // The over/short box follows the Z/ZZ reports flag. AfterCellUpdate applies the same
            // rule when that checkbox changes.
            if (BOR.PrivilegesOptions.Allowed_ToGenerateZAndZZReports)
            {
                this.ultraGroupBox2.Enabled = true;
            }
            else
            {
                this.ultraGroupBox2.Enabled = false;
            }
            
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToDeleteEntriesFromTransactions, AppResource.PRIVILEGES_ALLOWEDTODELETEENTRIESFROMTRANS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.AllowedToViewAndEditAllCustomers, AppResource.PRIVILEGES_ALLOWEDTOVIEWANDEDITALLCUSTS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToPostEmptyTransactions, AppResource.PRIVILEGES_ALLOWEDTOPOSTEMPTYTRANS});
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToSellToEmployeesWithDiscounts, AppResource.PRIVILEGES_ALLOWEDTOSELLTOEMPSWITHDIS });
            tableSecurity.Rows.Add(new object[] { BOR.PrivilegesOptions.Allowed_ToAbortTransaction, AppResource.PREVILEGES_ALLOWEDTOABOUTTRANS });

            // Binding the new table replaces the previous grid rows and any unsaved checkbox edits
            // in them.
            ultraGridSecurity.DataSource = tableSecurity;
            this.ultraGridSecurity.DataBind();
            // Manager, administrator and both time-clock rows are hidden but still bound.
            // SaveRecord reads them, and BeforeCellUpdate stops them being switched on from the
            // grid.
            this.ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Manager_Rights))].Hidden = true;
            this.ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Administrator_Rights))].Hidden = true;
            this.ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToEditTimeClockEntries))].Hidden = true;
            this.ultraGridSecurity.Rows[(Convert.ToInt16(Contracts.UserPrivilegesEnum.Allowed_ToViewOthersTimeClockEntries))].Hidden = true;
        }

        /// <summary>
        /// Cancels any update that would set a hidden row's Allowed value to 1. Updates to a hidden
        /// row that set 0 still go through. For example, the hidden Administrator_Rights row can be
        /// cleared from the grid but not granted.
        /// </summary>
        private void ultraGridSecurity_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            if (e.Cell.Row.Hidden == true && Convert.ToInt16(e.NewValue) == 1)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is non-null once InitializeComponent has run, and it owns imageList1.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton3 = new Infragistics.Win.UltraWinEditors.EditorButton("Delete");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton("StoreManagerRole");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCashiers));
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton("Delete");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton4 = new Infragistics.Win.UltraWinEditors.EditorButton("POSRole");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton6 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton5 = new Infragistics.Win.UltraWinEditors.EditorButton("delete");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton7 = new Infragistics.Win.UltraWinEditors.EditorButton("lookup");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.grbPOSSetUpOverwrite = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtLimitPercent = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtLimitAmount = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.rdLimitPercent = new System.Windows.Forms.RadioButton();
            this.rdLimitAmount = new System.Windows.Forms.RadioButton();
            this.lblShortLimit = new System.Windows.Forms.Label();
            this.rdNoLimit = new System.Windows.Forms.RadioButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridSecurity = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.grbUserProperties = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblUserStatus = new Infragistics.Win.Misc.UltraLabel();
            this.chkInactive = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.grbUserRoles = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtMELDADEXStoreManagerRole = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtRMHPOSRole = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblStoreManagerRole = new Infragistics.Win.Misc.UltraLabel();
            this.lblRMHPOSRole = new Infragistics.Win.Misc.UltraLabel();
            this.grbUserDetails = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtTelephone = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblEMail = new System.Windows.Forms.Label();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.txtEmail = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblLoginID = new System.Windows.Forms.Label();
            this.txtLoginID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.grbRegisterProp = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtPOSTaskpad = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblGenPOS = new Infragistics.Win.Misc.UltraLabel();
            this.lblReturnlimit = new System.Windows.Forms.Label();
            this.txtReturnLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtFloorLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cmbCashdrawer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblCashdrawer = new System.Windows.Forms.Label();
            this.lblFloorlimit = new System.Windows.Forms.Label();
            this.tabCashier = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pnlCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPOSSetUpOverwrite)).BeginInit();
            this.grbPOSSetUpOverwrite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLimitPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLimitAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSecurity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUserProperties)).BeginInit();
            this.grbUserProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInactive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUserRoles)).BeginInit();
            this.grbUserRoles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMELDADEXStoreManagerRole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRMHPOSRole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUserDetails)).BeginInit();
            this.grbUserDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelephone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoginID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbRegisterProp)).BeginInit();
            this.grbRegisterProp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPOSTaskpad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReturnLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFloorLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCashdrawer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCashier)).BeginInit();
            this.tabCashier.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCard
            // 
            this.pnlCard.Controls.Add(this.tabCashier);
            this.pnlCard.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlCard.Location = new System.Drawing.Point(0, 157);
            this.pnlCard.Size = new System.Drawing.Size(659, 505);
            //
            // recSource
            // 
            this.recSource.DataSource = typeof(MELDADEX.RMS.BO.borCashiersEdit);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.grbPOSSetUpOverwrite);
            this.ultraTabPageControl1.Controls.Add(this.grbUserProperties);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(642, 472);
            // 
            // grbPOSSetUpOverwrite
            // 
            this.grbPOSSetUpOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbPOSSetUpOverwrite.Controls.Add(this.ultraGroupBox2);
            this.grbPOSSetUpOverwrite.Controls.Add(this.ultraGroupBox1);
            this.grbPOSSetUpOverwrite.Location = new System.Drawing.Point(8, 262);
            this.grbPOSSetUpOverwrite.Name = "grbPOSSetUpOverwrite";
            this.grbPOSSetUpOverwrite.Size = new System.Drawing.Size(624, 201);
            this.grbPOSSetUpOverwrite.TabIndex = 75;
            this.grbPOSSetUpOverwrite.Text = "POS Role Overwrite";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBox2.Controls.Add(this.txtLimitPercent);
            this.ultraGroupBox2.Controls.Add(this.txtLimitAmount);
            this.ultraGroupBox2.Controls.Add(this.rdLimitPercent);
            this.ultraGroupBox2.Controls.Add(this.rdLimitAmount);
            this.ultraGroupBox2.Controls.Add(this.lblShortLimit);
            this.ultraGroupBox2.Controls.Add(this.rdNoLimit);
            this.ultraGroupBox2.Location = new System.Drawing.Point(357, 19);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(264, 179);
            this.ultraGroupBox2.TabIndex = 73;
            this.ultraGroupBox2.Text = "Over/Short Limits";
            // 
            // txtLimitPercent
            // 
            this.txtLimitPercent.Location = new System.Drawing.Point(137, 137);
            this.txtLimitPercent.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.txtLimitPercent.Name = "txtLimitPercent";
            this.txtLimitPercent.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtLimitPercent.PromptChar = ' ';
            this.txtLimitPercent.Size = new System.Drawing.Size(100, 21);
            this.txtLimitPercent.TabIndex = 11;
            // 
            // txtLimitAmount
            // 
            this.txtLimitAmount.Location = new System.Drawing.Point(137, 110);
            this.txtLimitAmount.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.txtLimitAmount.MinValue = 0D;
            this.txtLimitAmount.Name = "txtLimitAmount";
            this.txtLimitAmount.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtLimitAmount.PromptChar = ' ';
            this.txtLimitAmount.Size = new System.Drawing.Size(100, 21);
            this.txtLimitAmount.TabIndex = 9;
            // 
            // rdLimitPercent
            // 
            this.rdLimitPercent.AutoSize = true;
            this.rdLimitPercent.Location = new System.Drawing.Point(21, 137);
            this.rdLimitPercent.Name = "rdLimitPercent";
            this.rdLimitPercent.Size = new System.Drawing.Size(85, 17);
            this.rdLimitPercent.TabIndex = 10;
            this.rdLimitPercent.Text = "Limit percent";
            this.rdLimitPercent.UseVisualStyleBackColor = true;
            // 
            // rdLimitAmount
            // 
            this.rdLimitAmount.AutoSize = true;
            this.rdLimitAmount.Location = new System.Drawing.Point(21, 110);
            this.rdLimitAmount.Name = "rdLimitAmount";
            this.rdLimitAmount.Size = new System.Drawing.Size(84, 17);
            this.rdLimitAmount.TabIndex = 8;
            this.rdLimitAmount.Text = "Limit amount";
            this.rdLimitAmount.UseVisualStyleBackColor = true;
            // 
            // lblShortLimit
            // 
            this.lblShortLimit.AutoSize = true;
            this.lblShortLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblShortLimit.Location = new System.Drawing.Point(18, 21);
            this.lblShortLimit.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblShortLimit.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblShortLimit.Name = "lblShortLimit";
            this.lblShortLimit.Size = new System.Drawing.Size(219, 39);
            this.lblShortLimit.TabIndex = 0;
            this.lblShortLimit.Text = "These set the amount of over/short error allowed for the cashier when closing bat" +
                "ches (generating Z or ZZ reports.)";
            // 
            // rdNoLimit
            // 
            this.rdNoLimit.AutoSize = true;
            this.rdNoLimit.Location = new System.Drawing.Point(21, 83);
            this.rdNoLimit.Name = "rdNoLimit";
            this.rdNoLimit.Size = new System.Drawing.Size(63, 17);
            this.rdNoLimit.TabIndex = 7;
            this.rdNoLimit.Text = "No Limit";
            this.rdNoLimit.UseVisualStyleBackColor = true;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBox1.Controls.Add(this.ultraGridSecurity);
            this.ultraGroupBox1.Location = new System.Drawing.Point(10, 19);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(334, 182);
            this.ultraGroupBox1.TabIndex = 72;
            this.ultraGroupBox1.Text = "POS User Roles";
            // 
            // ultraGridSecurity
            // 
            this.ultraGridSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            appearance30.BackColor = System.Drawing.SystemColors.Window;
            appearance30.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridSecurity.DisplayLayout.Appearance = appearance30;
            this.ultraGridSecurity.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridSecurity.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridSecurity.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridSecurity.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            this.ultraGridSecurity.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridSecurity.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.ultraGridSecurity.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridSecurity.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridSecurity.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance20.BackColor = System.Drawing.SystemColors.Highlight;
            appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridSecurity.DisplayLayout.Override.ActiveRowAppearance = appearance20;
            this.ultraGridSecurity.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Inset;
            this.ultraGridSecurity.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Inset;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridSecurity.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            appearance19.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridSecurity.DisplayLayout.Override.CellAppearance = appearance19;
            this.ultraGridSecurity.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridSecurity.DisplayLayout.Override.CellPadding = 0;
            appearance26.BackColor = System.Drawing.SystemColors.Control;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridSecurity.DisplayLayout.Override.GroupByRowAppearance = appearance26;
            appearance22.TextHAlignAsString = "Left";
            this.ultraGridSecurity.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ultraGridSecurity.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridSecurity.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridSecurity.DisplayLayout.Override.RowAppearance = appearance24;
            this.ultraGridSecurity.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridSecurity.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
            this.ultraGridSecurity.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridSecurity.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridSecurity.Location = new System.Drawing.Point(9, 18);
            this.ultraGridSecurity.Name = "ultraGridSecurity";
            this.ultraGridSecurity.Size = new System.Drawing.Size(316, 160);
            this.ultraGridSecurity.TabIndex = 5;
            this.ultraGridSecurity.Text = "ultraGrid1";
            this.ultraGridSecurity.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(ultraGridSecurity_BeforeCellUpdate);
            // 
            // grbUserProperties
            // 
            this.grbUserProperties.Controls.Add(this.lblUserStatus);
            this.grbUserProperties.Controls.Add(this.chkInactive);
            this.grbUserProperties.Controls.Add(this.grbUserRoles);
            this.grbUserProperties.Controls.Add(this.grbUserDetails);
            this.grbUserProperties.Controls.Add(this.grbRegisterProp);
            this.grbUserProperties.Location = new System.Drawing.Point(8, 4);
            this.grbUserProperties.Name = "grbUserProperties";
            this.grbUserProperties.Size = new System.Drawing.Size(624, 251);
            this.grbUserProperties.TabIndex = 74;
            this.grbUserProperties.Text = "User Properties";
            // 
            // lblUserStatus
            // 
            appearance23.TextVAlignAsString = "Middle";
            this.lblUserStatus.Appearance = appearance23;
            this.lblUserStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserStatus.Location = new System.Drawing.Point(441, 155);
            this.lblUserStatus.Name = "lblUserStatus";
            this.lblUserStatus.Size = new System.Drawing.Size(172, 46);
            this.lblUserStatus.TabIndex = 12;
            this.lblUserStatus.Text = "This user is active.  To inactivate the user, please check the User is Inactive b" +
                "ox.";
            // 
            // chkInactive
            // 
            this.chkInactive.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.recSource, "Inactive", true));
            this.chkInactive.Location = new System.Drawing.Point(307, 159);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(132, 38);
            this.chkInactive.TabIndex = 11;
            this.chkInactive.Text = "Cashier is inactive";
            this.chkInactive.CheckedChanged += new System.EventHandler(this.chkInactive_CheckedChanged);
            // 
            // grbUserRoles
            // 
            this.grbUserRoles.Controls.Add(this.txtMELDADEXStoreManagerRole);
            this.grbUserRoles.Controls.Add(this.txtRMHPOSRole);
            this.grbUserRoles.Controls.Add(this.lblStoreManagerRole);
            this.grbUserRoles.Controls.Add(this.lblRMHPOSRole);
            this.grbUserRoles.Location = new System.Drawing.Point(10, 193);
            this.grbUserRoles.Name = "grbUserRoles";
            this.grbUserRoles.Size = new System.Drawing.Size(603, 51);
            this.grbUserRoles.TabIndex = 74;
            this.grbUserRoles.Text = "User Roles";
            // 
            // txtMELDADEXStoreManagerRole
            // 
            appearance7.Image = "Delete.BMP";
            editorButton3.Appearance = appearance7;
            editorButton3.Key = "Delete";
            appearance4.Image = "lookup.ico";
            editorButton2.Appearance = appearance4;
            editorButton2.Key = "StoreManagerRole";
            this.txtMELDADEXStoreManagerRole.ButtonsRight.Add(editorButton3);
            this.txtMELDADEXStoreManagerRole.ButtonsRight.Add(editorButton2);
            this.txtMELDADEXStoreManagerRole.ImageList = this.imageList1;
            this.txtMELDADEXStoreManagerRole.Location = new System.Drawing.Point(408, 19);
            this.txtMELDADEXStoreManagerRole.Name = "txtMELDADEXStoreManagerRole";
            this.txtMELDADEXStoreManagerRole.ReadOnly = true;
            this.txtMELDADEXStoreManagerRole.Size = new System.Drawing.Size(185, 21);
            this.txtMELDADEXStoreManagerRole.TabIndex = 3;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lookup.ico");
            this.imageList1.Images.SetKeyName(1, "Delete.BMP");
            // 
            // txtRMHPOSRole
            // 
            appearance37.Image = "Delete.BMP";
            editorButton1.Appearance = appearance37;
            editorButton1.Key = "Delete";
            appearance13.Image = "lookup.ico";
            editorButton4.Appearance = appearance13;
            editorButton4.Key = "POSRole";
            this.txtRMHPOSRole.ButtonsRight.Add(editorButton1);
            this.txtRMHPOSRole.ButtonsRight.Add(editorButton4);
            this.txtRMHPOSRole.ImageList = this.imageList1;
            this.txtRMHPOSRole.Location = new System.Drawing.Point(106, 19);
            this.txtRMHPOSRole.Name = "txtRMHPOSRole";
            this.txtRMHPOSRole.ReadOnly = true;
            this.txtRMHPOSRole.Size = new System.Drawing.Size(175, 21);
            this.txtRMHPOSRole.TabIndex = 2;
            // 
            // lblStoreManagerRole
            // 
            this.lblStoreManagerRole.Location = new System.Drawing.Point(302, 19);
            this.lblStoreManagerRole.Name = "lblStoreManagerRole";
            this.lblStoreManagerRole.Size = new System.Drawing.Size(107, 23);
            this.lblStoreManagerRole.TabIndex = 1;
            this.lblStoreManagerRole.Text = "Manager Role";
            // 
            // lblRMHPOSRole
            // 
            this.lblRMHPOSRole.Location = new System.Drawing.Point(9, 19);
            this.lblRMHPOSRole.Name = "lblRMHPOSRole";
            this.lblRMHPOSRole.Size = new System.Drawing.Size(73, 23);
            this.lblRMHPOSRole.TabIndex = 0;
            this.lblRMHPOSRole.Text = "POS Role";
            // 
            // grbUserDetails
            // 
            this.grbUserDetails.Controls.Add(this.txtTelephone);
            this.grbUserDetails.Controls.Add(this.lblPassword);
            this.grbUserDetails.Controls.Add(this.lblEMail);
            this.grbUserDetails.Controls.Add(this.lblTelephone);
            this.grbUserDetails.Controls.Add(this.txtEmail);
            this.grbUserDetails.Controls.Add(this.txtPassword);
            this.grbUserDetails.Controls.Add(this.txtName);
            this.grbUserDetails.Controls.Add(this.lblUserName);
            this.grbUserDetails.Controls.Add(this.lblLoginID);
            this.grbUserDetails.Controls.Add(this.txtLoginID);
            this.grbUserDetails.Location = new System.Drawing.Point(10, 16);
            this.grbUserDetails.Name = "grbUserDetails";
            this.grbUserDetails.Size = new System.Drawing.Size(292, 172);
            this.grbUserDetails.TabIndex = 1;
            this.grbUserDetails.Text = "User Details";
            // 
            // txtTelephone
            // 
            this.txtTelephone.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Telephone", true));
            this.txtTelephone.Location = new System.Drawing.Point(106, 83);
            this.txtTelephone.MaxLength = 30;
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(175, 21);
            this.txtTelephone.TabIndex = 5;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Location = new System.Drawing.Point(6, 142);
            this.lblPassword.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblPassword.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(70, 13);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "&Password";
            // 
            // lblEMail
            // 
            this.lblEMail.AutoSize = true;
            this.lblEMail.BackColor = System.Drawing.Color.Transparent;
            this.lblEMail.Location = new System.Drawing.Point(6, 111);
            this.lblEMail.MaximumSize = new System.Drawing.Size(106, 0);
            this.lblEMail.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblEMail.Name = "lblEMail";
            this.lblEMail.Size = new System.Drawing.Size(76, 13);
            this.lblEMail.TabIndex = 6;
            this.lblEMail.Text = "&E-Mail address";
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.BackColor = System.Drawing.Color.Transparent;
            this.lblTelephone.Location = new System.Drawing.Point(6, 83);
            this.lblTelephone.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblTelephone.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(70, 13);
            this.lblTelephone.TabIndex = 4;
            this.lblTelephone.Text = "&Telephone";
            // 
            // txtEmail
            // 
            this.txtEmail.ButtonsRight.Add(editorButton6);
            this.txtEmail.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "EmailAddress", true));
            this.txtEmail.Location = new System.Drawing.Point(106, 111);
            this.txtEmail.MaxLength = 255;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(175, 21);
            this.txtEmail.TabIndex = 7;
            // 
            // txtPassword
            // 
            this.txtPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Password", true));
            this.txtPassword.Location = new System.Drawing.Point(106, 142);
            this.txtPassword.MaxLength = 12;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(175, 21);
            this.txtPassword.TabIndex = 9;
            // 
            // txtName
            // 
            this.txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Name", true));
            this.txtName.Location = new System.Drawing.Point(106, 52);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(175, 21);
            this.txtName.TabIndex = 3;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Location = new System.Drawing.Point(6, 52);
            this.lblUserName.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblUserName.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(70, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "User Name";
            // 
            // lblLoginID
            // 
            this.lblLoginID.AutoSize = true;
            this.lblLoginID.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginID.Location = new System.Drawing.Point(6, 21);
            this.lblLoginID.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblLoginID.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.Size = new System.Drawing.Size(70, 13);
            this.lblLoginID.TabIndex = 0;
            this.lblLoginID.Text = "Login ID";
            // 
            // txtLoginID
            // 
            this.txtLoginID.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Number", true));
            this.txtLoginID.Location = new System.Drawing.Point(106, 21);
            this.txtLoginID.MaxLength = 9;
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.Size = new System.Drawing.Size(175, 21);
            this.txtLoginID.TabIndex = 1;
            // 
            // grbRegisterProp
            // 
            this.grbRegisterProp.Controls.Add(this.txtPOSTaskpad);
            this.grbRegisterProp.Controls.Add(this.lblGenPOS);
            this.grbRegisterProp.Controls.Add(this.lblReturnlimit);
            this.grbRegisterProp.Controls.Add(this.txtReturnLimit);
            this.grbRegisterProp.Controls.Add(this.txtFloorLimit);
            this.grbRegisterProp.Controls.Add(this.cmbCashdrawer);
            this.grbRegisterProp.Controls.Add(this.lblCashdrawer);
            this.grbRegisterProp.Controls.Add(this.lblFloorlimit);
            this.grbRegisterProp.Location = new System.Drawing.Point(308, 16);
            this.grbRegisterProp.Name = "grbRegisterProp";
            this.grbRegisterProp.Size = new System.Drawing.Size(305, 140);
            this.grbRegisterProp.TabIndex = 71;
            this.grbRegisterProp.Text = "Register properties";
            // 
            // txtPOSTaskpad
            // 
            this.txtPOSTaskpad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(247)))));
            this.txtPOSTaskpad.Appearance = appearance42;
            this.txtPOSTaskpad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(247)))));
            appearance41.Image = "Delete.BMP";
            editorButton5.Appearance = appearance41;
            editorButton5.Key = "delete";
            appearance36.Image = "lookup.ico";
            editorButton7.Appearance = appearance36;
            editorButton7.Key = "lookup";
            this.txtPOSTaskpad.ButtonsRight.Add(editorButton5);
            this.txtPOSTaskpad.ButtonsRight.Add(editorButton7);
            this.txtPOSTaskpad.ImageList = this.imageList1;
            this.txtPOSTaskpad.Location = new System.Drawing.Point(110, 111);
            this.txtPOSTaskpad.Name = "txtPOSTaskpad";
            this.txtPOSTaskpad.ReadOnly = true;
            this.txtPOSTaskpad.Size = new System.Drawing.Size(185, 21);
            this.txtPOSTaskpad.TabIndex = 23;
            // 
            // lblGenPOS
            // 
            this.lblGenPOS.Location = new System.Drawing.Point(12, 113);
            this.lblGenPOS.Name = "lblGenPOS";
            this.lblGenPOS.Size = new System.Drawing.Size(97, 23);
            this.lblGenPOS.TabIndex = 20;
            this.lblGenPOS.Text = "POS taskpad";
            // 
            // lblReturnlimit
            // 
            this.lblReturnlimit.AutoSize = true;
            this.lblReturnlimit.BackColor = System.Drawing.Color.Transparent;
            this.lblReturnlimit.Location = new System.Drawing.Point(12, 80);
            this.lblReturnlimit.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblReturnlimit.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblReturnlimit.Name = "lblReturnlimit";
            this.lblReturnlimit.Size = new System.Drawing.Size(70, 13);
            this.lblReturnlimit.TabIndex = 18;
            this.lblReturnlimit.Text = "Return limit";
            // 
            // txtReturnLimit
            // 
            this.txtReturnLimit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource, "ReturnLimit", true));
            this.txtReturnLimit.Location = new System.Drawing.Point(110, 80);
            this.txtReturnLimit.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.txtReturnLimit.MaxValue = 9999999999999D;
            this.txtReturnLimit.MinValue = -9999999999999D;
            this.txtReturnLimit.Name = "txtReturnLimit";
            this.txtReturnLimit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtReturnLimit.PromptChar = ' ';
            this.txtReturnLimit.Size = new System.Drawing.Size(185, 21);
            this.txtReturnLimit.TabIndex = 19;
            // 
            // txtFloorLimit
            // 
            this.txtFloorLimit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource, "FloorLimit", true));
            this.txtFloorLimit.Location = new System.Drawing.Point(110, 49);
            this.txtFloorLimit.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.txtFloorLimit.MaxValue = 999999999999D;
            this.txtFloorLimit.MinValue = -999999999999D;
            this.txtFloorLimit.Name = "txtFloorLimit";
            this.txtFloorLimit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtFloorLimit.PromptChar = ' ';
            this.txtFloorLimit.Size = new System.Drawing.Size(185, 21);
            this.txtFloorLimit.TabIndex = 17;
            // 
            // cmbCashdrawer
            // 
            this.cmbCashdrawer.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource, "CashDrawerNumber", true));
            this.cmbCashdrawer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbCashdrawer.Location = new System.Drawing.Point(110, 18);
            this.cmbCashdrawer.Name = "cmbCashdrawer";
            this.cmbCashdrawer.Size = new System.Drawing.Size(185, 21);
            this.cmbCashdrawer.TabIndex = 15;
            // 
            // lblCashdrawer
            // 
            this.lblCashdrawer.AutoSize = true;
            this.lblCashdrawer.BackColor = System.Drawing.Color.Transparent;
            this.lblCashdrawer.Location = new System.Drawing.Point(12, 18);
            this.lblCashdrawer.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblCashdrawer.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblCashdrawer.Name = "lblCashdrawer";
            this.lblCashdrawer.Size = new System.Drawing.Size(70, 13);
            this.lblCashdrawer.TabIndex = 14;
            this.lblCashdrawer.Text = "Cash drawer";
            // 
            // lblFloorlimit
            // 
            this.lblFloorlimit.AutoSize = true;
            this.lblFloorlimit.BackColor = System.Drawing.Color.Transparent;
            this.lblFloorlimit.Location = new System.Drawing.Point(12, 49);
            this.lblFloorlimit.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblFloorlimit.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblFloorlimit.Name = "lblFloorlimit";
            this.lblFloorlimit.Size = new System.Drawing.Size(70, 13);
            this.lblFloorlimit.TabIndex = 16;
            this.lblFloorlimit.Text = "Floor limit";
            // 
            // tabCashier
            // 
            this.tabCashier.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabCashier.Controls.Add(this.ultraTabPageControl1);
            this.tabCashier.Location = new System.Drawing.Point(3, 3);
            this.tabCashier.Name = "tabCashier";
            this.tabCashier.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabCashier.Size = new System.Drawing.Size(646, 498);
            this.tabCashier.TabIndex = 5;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "General";
            this.tabCashier.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(642, 472);
            // 
            // frmCashiers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 662);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCashiers";
            this.RightToLeftLayout = true;
            this.Text = "User";
            this.pnlCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbPOSSetUpOverwrite)).EndInit();
            this.grbPOSSetUpOverwrite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLimitPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLimitAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSecurity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUserProperties)).EndInit();
            this.grbUserProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkInactive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUserRoles)).EndInit();
            this.grbUserRoles.ResumeLayout(false);
            this.grbUserRoles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMELDADEXStoreManagerRole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRMHPOSRole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUserDetails)).EndInit();
            this.grbUserDetails.ResumeLayout(false);
            this.grbUserDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelephone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoginID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbRegisterProp)).EndInit();
            this.grbRegisterProp.ResumeLayout(false);
            this.grbRegisterProp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPOSTaskpad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReturnLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFloorLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCashdrawer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCashier)).EndInit();
            this.tabCashier.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container created in InitializeComponent for imageList1 and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox grbRegisterProp;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbCashdrawer;
        private System.Windows.Forms.Label lblCashdrawer;
        private System.Windows.Forms.Label lblReturnlimit;
        private System.Windows.Forms.Label lblFloorlimit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtFloorLimit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtReturnLimit;
        /// <summary>
        /// Bound to Inactive. Its CheckedChanged handler refuses to deactivate the logged-on
        /// cashier and switches the detail boxes on or off.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkInactive;
        private Infragistics.Win.Misc.UltraGroupBox grbUserProperties;
        private Infragistics.Win.Misc.UltraGroupBox grbUserRoles;
        private Infragistics.Win.Misc.UltraGroupBox grbUserDetails;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTelephone;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblEMail;
        private System.Windows.Forms.Label lblTelephone;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEmail;
        /// <summary>
        /// Bound to Password, masked with '*' and limited to 12 characters. Only non-empty text
        /// goes through ValidatePassword.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblLoginID;
        /// <summary>
        /// Bound to Number and limited to 9 characters. chkInactive_CheckedChanged compares its
        /// text with the logged-on cashier's number.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLoginID;
        private Infragistics.Win.Misc.UltraLabel lblStoreManagerRole;
        private Infragistics.Win.Misc.UltraLabel lblRMHPOSRole;
        private Infragistics.Win.Misc.UltraLabel lblUserStatus;
        /// <summary>
        /// Read-only. It changes only through its StoreManagerRole lookup and Delete buttons, which
        /// also set BOR.StoreManagerID.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMELDADEXStoreManagerRole;
        /// <summary>
        /// Read-only. It changes only through its POSRole lookup and Delete buttons, which also
        /// rewrite privileges and over/short settings.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRMHPOSRole;
        /// <summary>
        /// Holds the lookup.ico and Delete.BMP images that the role and taskpad editor buttons
        /// refer to by key.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.Misc.UltraGroupBox grbPOSSetUpOverwrite;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        /// <summary>
        /// Shows one row per privilege from BindSecurity. Rows are located by UserPrivilegesEnum
        /// value when reading flags.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridSecurity;
        /// <summary>
        /// Over/short box, enabled only while the Z/ZZ reports privilege is checked and the user is
        /// active.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        /// <summary>
        /// Edits a Double value with the percent mask set in SetDetails. SaveRecord converts it to
        /// decimal for MaxOverShortPercent.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtLimitPercent;
        /// <summary>
        /// Edits a Double value with a minimum of 0 and the currency mask. SaveRecord converts it
        /// to decimal for MaxOverShortAmount.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtLimitAmount;
        private System.Windows.Forms.RadioButton rdLimitPercent;
        private System.Windows.Forms.RadioButton rdLimitAmount;
        private System.Windows.Forms.Label lblShortLimit;
        /// <summary>
        /// SaveRecord reads this radio and the other two to choose the over/short type.
        /// </summary>
        private System.Windows.Forms.RadioButton rdNoLimit;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCashier;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraLabel lblGenPOS;
        /// <summary>
        /// Read-only. BOR.POSTaskpad changes only through its lookup and delete buttons, and
        /// SetDetails shows TaskpadName here.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPOSTaskpad;
    }
}
