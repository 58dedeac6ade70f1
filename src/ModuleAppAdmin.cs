/*
 * Builds the setup (administration) navigation for the application as a flat list of menu entries,
 * and contributes a Security submenu to the File menu. The constructor keeps the ModuleContext so
 * the menu methods can read CoreApplication, HostType, the access context and the module
 * descriptor number. GetMenuItems adds group entries with keys such as "GMERCH" or "GACCREC", then
 * adds entries that name one of those keys as their parent. Each entry is passed, with a rights
 * key, through the base-class GetApplicationItem, and a few results have their Enabled flag
 * narrowed further. GetMainMenuItems applies only when the host is the point of sale, and
 * GetAccessRules returns the rules built from arAdminSetup.
 */
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using System;
using System.Collections.Generic;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Resources;
using MELDADEX.APP.Core.Shared;

namespace MELDADEX.RMS.Forms
{
    public class ModuleAppAdmin : ModuleAppMainBase
    {
        /// <summary>
        /// Context passed to the constructor; kept here because GetMenuItems, GetMainMenuItems and
        /// CreateMenuKey read CoreApplication, HostType, Context.Access and Descriptor.Number from
        /// it.
        /// </summary>
        ModuleContext _module;

        /// <summary>
        /// Public group key constant. Group keys like this are the strings that child entries pass
        /// as their parent argument in GetMenuItems.
        /// </summary>
        public const string GRP_CONFIG = "GCONFIG";

        /// <summary>
        /// Numeric form identifiers. ModuleAppHelper.CreateFormKey or CreateWorksheetKey turns each
        /// one into a menu key, as an alternative to the Database.* and Inventory.* keys used for
        /// other entries. The numbers are used as they stand.
        /// </summary>
        private const Int32 frmConfigurationID = 101113090;

        /// <summary>
        /// Identifier for the custom fields window that appears under the Miscellaneous group.
        /// </summary>
        private const Int32 AccountCustomFieldsID = 101100003;
        private const Int32 AccountCustomFieldsID_INV = 101100004;

        /// <summary>
        /// These forms appear under the Accounts Receivable group ("GACCREC"), which is nested in
        /// the customer group.
        /// </summary>
        private const Int32 frmAccountGroupListEditID = 101113008;
        private const Int32 frmAccountManagerListEditID = 101113006;
        private const Int32 frmFinanceChargeListEditID = 101113001;
        private const Int32 frmPaymentTermsListEditID = 101113002;
        private const Int32 frmReasonCodeListEditID = 101113003;
        private const Int32 frmStatementTypeListEditID = 101113031;

        /// <summary>
        /// Converted with CreateWorksheetKey rather than CreateFormKey, because the import entry is
        /// a Worksheet item, not a Form.
        /// </summary>
        private const Int32 frmRMSCustomerImportID = 101113050;

        private const Int32 frmPrinterSettingsID = 101113051;

        private const Int32 frmItemCustomPropertiesID = 101113053;

        private const Int32 frmRandomWeightEAN13ID = 101113054;

        /// <summary>
        /// Identifier for the email message settings entry under Accounts Receivable. Its Enabled
        /// flag gets no extra narrowing.
        /// </summary>
        private const Int32 frmEmailSettingsID = 101113101;
        private const Int32 frmNumberSeriesListEditID = 901003001;

        /// <summary>
        /// The base constructor receives the same context. The local copy keeps it reachable from
        /// this class's own members.
        /// </summary>
        public ModuleAppAdmin(ModuleContext module)
            : base(module)
        {
            this._module = module;
        }

        /// <summary>
        /// Fixed module number reported to the host. CreateMenuKey uses _module.Descriptor.Number
        /// instead, not this property.
        /// </summary>
        public override Int32 Number
        {
            get { return 90; }
        }

        public override String Title
        {
            get { return AppResource.MENU_SETUP; }
        }

        /// <summary>
        /// Fixed ordering value reported to the host for placing this module among others.
        /// </summary>
        public override Int32 Order
        {
            get { return 10; }
        }

        /// <summary>
        /// Reports that this module's entries form a tree. GetMenuItems supplies that tree through
        /// the parent key passed with each entry.
        /// </summary>
        public override bool HasTreeLevel
        {
            get { return true; }
        }

        public override rrApplicationItem[] GetMenuItems()
        {
            // Without the core application, callers receive null rather than an empty array, so
            // they must check for null before iterating.
            if (!_module.CoreApplication) return null;

            List<rrApplicationItem> list = new List<rrApplicationItem>();

            //Merchandising Setup

              //Global Merchandising
              list.Add(
                GetApplicationItem(new rrApplicationItem("GMERCH", rrAppItemType.Group,
                   AppResource.GRP_MERCH, null, null, Properties.Resources.Merchandising),
                  ManagerRights.Setup.Merchandising.KEY));

              // Every child names its group key ("GMERCH" here) as the parent argument, and each
              // group entry is added to the list before its children.
              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.ReasonCodes), rrAppItemType.Form,
                   AppResource.MERCH_REASONCODES, "GMERCH", null, Properties.Resources.reason_code),
                  ManagerRights.Setup.Merchandising.MERCH_REASONCODES));

              // On a SQLite database the item settings entry is not added at all, unlike entries
              // that are added but disabled.
              if(AppSettings.Database.DatabaseType!=MELDADEX.APP.Core.Shared.Contracts.DatabaseType.SQLite)
              list.Add(
                  GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.ItemSettings), rrAppItemType.Form,
                     AppResource.LBL_ITEM_SETTINGS, "GMERCH", null, Properties.Resources.item),
                    ManagerRights.Setup.Merchandising.ITEM_CREATION_SETTING));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Tares), rrAppItemType.Form,
                   AppResource.FRM_TARES, "GMERCH", null, Properties.Resources.Tare_16),
                  ManagerRights.Setup.Merchandising.MERCH_TARES));

            //People & Security

              list.Add(
                GetApplicationItem(new rrApplicationItem("GSECURITY", rrAppItemType.Group,
                   AppResource.MENU_GRP_PEOPLESECURITY, null, null, Properties.Resources.Custom_Fields_4_16),
                  ManagerRights.Setup.PeopleAndSecurity.KEY));

              // From here on, each entry under "GSECURITY" is paired with its own
              // PeopleAndSecurity rights key, which is handed to GetApplicationItem with the item.
              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.SalesReps), rrAppItemType.Form,
                   AppResource.MERCH_SALESREPS, "GSECURITY", null, Properties.Resources.SalesRep),
                  ManagerRights.Setup.PeopleAndSecurity.SALES_REPS));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.TimeClock), rrAppItemType.Form,
                   AppResource.MERCH_TIMECLOCK, "GSECURITY", null, Properties.Resources.Time_clock),
                  ManagerRights.Setup.PeopleAndSecurity.TIME_CLOCK));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.PasswordPolicy), rrAppItemType.Form,
                   AppResource.SUB_MNU_PASS_POLICY, "GSECURITY", null, Properties.Resources.Change_password_1_16),
                  ManagerRights.Setup.PeopleAndSecurity.PASSWORD_POLICY));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.POSUserRoles), rrAppItemType.Form,
                   AppResource.FRM_POS_USER_ROLES, "GSECURITY", null, Properties.Resources.POS_Roles_2_16),
                  ManagerRights.Setup.PeopleAndSecurity.POS_User_Roles));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.ManagerUserRoles), rrAppItemType.Form,
                   AppResource.FRM_MANAGER_USER_ROLES, "GSECURITY", null, Properties.Resources.Manager_Roles_3_16),
                  ManagerRights.Setup.PeopleAndSecurity.Manager_User_Roles));

              // Besides the caption, this entry carries an rrMenuGroup with a bold style and a
              // literal English label rather than a resource string. The Shipping, ItemTaxes and
              // Registers entries do the same for their groups.
              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Cashiers), rrAppItemType.Form,
                   AppResource.MNU_SEC_USER1, "GSECURITY", null, Properties.Resources.Cashiers, new rrMenuGroup(menuGroupType.Bold, "People & Security")),
                  ManagerRights.Setup.PeopleAndSecurity.USERS));

            //Inventory and Purchasing

              list.Add(
                GetApplicationItem(new rrApplicationItem("GINV", rrAppItemType.Group,
                   AppResource.MENU_INVENTORY_PRUCHASING, null, null, Properties.Resources.Inventory_Management_1_16),
                  ManagerRights.Setup.InventoryAndPurchasing.KEY));

              // Opens the inventory/purchasing group with the bold "Inventory/Purchase" menu group
              // label.
              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Shipping), rrAppItemType.Form,
                   AppResource.MERCH_SHIPMETHODS, "GINV", null, Properties.Resources.Shipping, new rrMenuGroup(menuGroupType.Bold, "Inventory/Purchase")),
                  ManagerRights.Setup.InventoryAndPurchasing.MERCH_SHIPMETHODS));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.ShipCarriers), rrAppItemType.Form,
                   AppResource.MERCH_SHIP_CARRIERS, "GINV", null, Properties.Resources.Shipping),
                  ManagerRights.Setup.InventoryAndPurchasing.MERCH_SHIP_CARRIERS));

              // Inventory payment terms use the MERCH_PAY_TERM caption. The Accounts Receivable
              // payment terms entry reuses that caption with a different form key and rights key.
              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.PayTerm), rrAppItemType.Form,
                   AppResource.MERCH_PAY_TERM, "GINV", null, Properties.Resources.Payment_Terms_4_16),
                  ManagerRights.Setup.InventoryAndPurchasing.MERCH_PAY_TERM));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Purchasers), rrAppItemType.Form,
                  AppResource.MERCH_PURCHASERS, "GINV", null, Properties.Resources.Shipping),
                  ManagerRights.Setup.InventoryAndPurchasing.MERCH_PURCHASERS));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Charges), rrAppItemType.Form,
                   AppResource.MERCH_CHARGES, "GINV", null, Properties.Resources.Payment_Terms),
                  ManagerRights.Setup.InventoryAndPurchasing.MERCH_CHARGES));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Order), rrAppItemType.Form,
                   AppResource.LBL_ORDER_SETTING, "GINV", null, Properties.Resources.SETTING_1_16),
                  ManagerRights.Setup.InventoryAndPurchasing.ORDER_SETTING));
              // Kept in a local so its Enabled flag can be narrowed after GetApplicationItem has
              // run, before the item is added.
              rrApplicationItem importOrdersMenu = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Inventory.Import_Orders), rrAppItemType.Form,
                    AppResource.FRM_IMPORT_ORDERS, "GINV", null, Properties.Resources.import_file_1_16a),
                    ManagerRights.Setup.InventoryAndPurchasing.IMPORT_ORDERS);
              // The item stays enabled only if GetApplicationItem left it enabled, the user lacks
              // general view-only access, and the user lacks view-only access for IMPORT_ORDERS.
              // For example, a view-only user still sees the entry, but disabled, because it is
              // added either way.
              importOrdersMenu.Enabled = importOrdersMenu.Enabled && !this.AccessManager.HasViewOnlyAccess &&
                  !this.AccessManager.CheckHasViewOnlyAccess(ManagerRights.Setup.InventoryAndPurchasing.IMPORT_ORDERS);

              list.Add(importOrdersMenu);
            
            
            //Financial

              list.Add(
                GetApplicationItem(new rrApplicationItem("GFINANCIAL", rrAppItemType.Group,
                   AppResource.MENU_GRP_FINANCIAL, null, null, Properties.Resources.Financials_2_16),
                  ManagerRights.Setup.Financial.KEY));

              // First entry of the financial group, marked with the bold "Financial" menu group
              // label.
              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.ItemTaxes), rrAppItemType.Form,
                  AppResource.MERCH_ITEM_TAXES, "GFINANCIAL", null, Properties.Resources.Item_Taxes, new rrMenuGroup(menuGroupType.Bold, "Financial")),
                 ManagerRights.Setup.Financial.MERCH_ITEM_TAXES));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.SalesTaxes), rrAppItemType.Form,
                    AppResource.MERCH_SALES_TAXES, "GFINANCIAL", null, Properties.Resources.Sales_Taxes),
                  ManagerRights.Setup.Financial.MERCH_SALES_TAXES));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Currencies), rrAppItemType.Form,
                   AppResource.MERCH_CURRENCIES, "GFINANCIAL", null, Properties.Resources.Currencies),
                  ManagerRights.Setup.Financial.MERCH_CURRENCIES));

              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.TenderTypes), rrAppItemType.Form,
                   AppResource.MERCH_TENDER_TYPES, "GFINANCIAL", null, Properties.Resources.Tender_types),
                  ManagerRights.Setup.Financial.MERCH_TENDER_TYPES));

            //Customer Setup
            
              //Global Customer
              list.Add(
                GetApplicationItem(new rrApplicationItem("GCUST", rrAppItemType.Group,
                   AppResource.MENU_GRP_CUSTOMER, null, null, Properties.Resources.customer_1_16),
                  ManagerRights.Setup.Customer.KEY));

              // A group nested inside another group: its parent argument is "GCUST", so the
              // Accounts Receivable entries below sit two levels deep.
              list.Add(
               GetApplicationItem(new rrApplicationItem("GACCREC", rrAppItemType.Group,
                  AppResource.MENU_ACC_RECEIVABLES, "GCUST", null, Properties.Resources.SETTING_3_16),
                 ManagerRights.Setup.Customer.AccountReceivable.KEY));


              // Uses rrAppItemType.Window instead of Form and sits directly under "GCUST", not
              // under "GACCREC".
              list.Add(GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.CustomerPolicy), rrAppItemType.Window,
                   AppResource.MENU_CUSTOMER_POLICY, "GCUST", null, Properties.Resources.Account_Manager_2_16),
                    ManagerRights.Setup.Customer.CustomerPolicy.KEY));

              // The Accounts Receivable entries build their keys from this class's numeric
              // constants instead of the Database.* identifiers.
              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmAccountGroupListEditID), rrAppItemType.Form,
                  AppResource.SUB_MNU_ACC_GROUPS, "GACCREC", null, Properties.Resources.Account_Groups_2_16),
                 ManagerRights.Setup.Customer.AccountReceivable.ACCOUNT_GROUPS));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmAccountManagerListEditID), rrAppItemType.Form,
                  AppResource.SUB_MNU_ACC_MANAGERS, "GACCREC", null, Properties.Resources.Account_Manager_2_16),
                 ManagerRights.Setup.Customer.AccountReceivable.ACCOUNT_MANAGERS));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmFinanceChargeListEditID), rrAppItemType.Form,
                  AppResource.SUB_MNU_FIN_CHARGES, "GACCREC", null, Properties.Resources.Finance_Charges_5_16),
                 ManagerRights.Setup.Customer.AccountReceivable.FINANCE_CHARGES));

              // Same caption and icon as the inventory payment terms entry, but the key comes from
              // frmPaymentTermsListEditID and the right from AccountReceivable.PAYMENT_TERMS, so
              // the two entries are independent.
              list.Add(
                GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmPaymentTermsListEditID), rrAppItemType.Form,
                   AppResource.MERCH_PAY_TERM, "GACCREC", null, Properties.Resources.Payment_Terms_4_16),
                  ManagerRights.Setup.Customer.AccountReceivable.PAYMENT_TERMS));

              // Reuses the MERCH_REASONCODES caption that the merchandising reason codes entry
              // also shows. Key and right differ, so each entry is granted separately.
              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmReasonCodeListEditID), rrAppItemType.Form,
                  AppResource.MERCH_REASONCODES, "GACCREC", null, Properties.Resources.reason_code),
                 ManagerRights.Setup.Customer.AccountReceivable.REASON_CODES));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmStatementTypeListEditID), rrAppItemType.Form,
                  AppResource.SUB_MNU_STAT_TYPES, "GACCREC", null, Properties.Resources.Account_Statement_Types_6_16),
                 ManagerRights.Setup.Customer.AccountReceivable.STATEMENT_TYPES));



              // Its icon comes from ImgAppMenu rather than Properties.Resources. Its key is built
              // from frmNumberSeriesListEditID, whose value lies outside the 1011xxxxx range of
              // the other local identifiers.
              list.Add(GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmNumberSeriesListEditID), rrAppItemType.Form,
                   AppResource.LBL_NUMBERSERIES, "GACCREC", null, ImgAppMenu.NumberSeries),
                    ManagerRights.Setup.Customer.AccountReceivable.NUMBER_SERIES));

              // A Worksheet item whose key comes from CreateWorksheetKey. It is kept in a local so
              // two further conditions can be applied to Enabled.
              rrApplicationItem importmenu = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateWorksheetKey(frmRMSCustomerImportID), rrAppItemType.Worksheet,
                   AppResource.SUB_MNU_IMPORT_RMS_CUST, "GACCREC", null, Properties.Resources.Account_Statement_Types_6_16),
                  ManagerRights.Setup.Customer.AccountReceivable.IMPORT_RMS_CUSTOMER_WIZARD);

              // Only a SQLCE database keeps the import entry enabled. On SQLite or any other type
              // it ends up disabled whatever the user's rights.
              importmenu.Enabled = importmenu.Enabled && AppSettings.Database.DatabaseType == MELDADEX.APP.Core.Shared.Contracts.DatabaseType.SQLCE;

              // The same two view-only checks as the import orders entry, this time against the
              // RMS customer import right. The item is added whether or not it ends up enabled.
              importmenu.Enabled = importmenu.Enabled && !this.AccessManager.HasViewOnlyAccess &&
                       !this.AccessManager.CheckHasViewOnlyAccess(ManagerRights.Setup.Customer.AccountReceivable.IMPORT_RMS_CUSTOMER_WIZARD);

              list.Add(importmenu);

              // Accounting defaults opens as a Window, built from frmConfigurationID.
              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmConfigurationID), rrAppItemType.Window,
                  AppResource.MENU_ACC_DEFAULTS, "GACCREC", null, Properties.Resources.SETTING_3_16),
                 ManagerRights.Setup.Customer.AccountReceivable.ACCOUNTING_DEFAULTS));

              // Held in a local like the import entries, but nothing changes its Enabled value
              // before it is added.
              rrApplicationItem emailmenu = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmEmailSettingsID), rrAppItemType.Form,
                  AppResource.MNU_EMAIL_MESSAGE, "GACCREC", null, Properties.Resources.email),
                 ManagerRights.Setup.Customer.AccountReceivable.EMAIL_MESSAGE);

              list.Add(emailmenu);


            //Hardware Setup

              list.Add(
               GetApplicationItem(new rrApplicationItem("GHARDWARE", rrAppItemType.Group,
                  AppResource.MENU_GRP_HARDWARE, null, null, Properties.Resources.SETTING_9_16),
                 ManagerRights.Setup.Hardware.KEY));

              // Registers opens the hardware group with the bold "Hardware" menu group label.
              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.Registers), rrAppItemType.Form,
                  AppResource.SUB_MNU_REGISTER_LIST, "GHARDWARE", null, Properties.Resources.register_6_16, new rrMenuGroup(menuGroupType.Bold, "Hardware")),
                 ManagerRights.Setup.Hardware.REGISTERS));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.PoleDisplayMessage), rrAppItemType.Form,
                  AppResource.SUB_MNU_POLE_DISPLAY_MSG, "GHARDWARE", null, Properties.Resources.Item_messages_3_16),
                 ManagerRights.Setup.Hardware.POLE_DISP_MESSAGES));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.NetDisplayChannel), rrAppItemType.Form,
                  AppResource.SUB_MNU_NET_DISPLAY_CHANNELS, "GHARDWARE", null, Properties.Resources.Net_Display_2_16),
                 ManagerRights.Setup.Hardware.NET_DISP_CHANNELS));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.ReceiptFormats), rrAppItemType.Form,
                  AppResource.SUB_MNU_RECEIPT_FORMAT, "GHARDWARE", null, Properties.Resources.Receipt_Formats),
                 ManagerRights.Setup.Hardware.RECEIPT_FORMATS));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.POSProfile), rrAppItemType.Form,
                  AppResource.LBL_PORFILES_SETTING, "GHARDWARE", null, Properties.Resources.Pos_Administrator_7_16),
                 ManagerRights.Setup.Hardware.POS_PROFILE));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.CustomPOSButtons), rrAppItemType.Form,
                  AppResource.LBL_TITLE_CUSTOM_POS_BUTTON, "GHARDWARE", null, Properties.Resources.custom_button_16),
                 ManagerRights.Setup.Hardware.CUSTOM_POS_BUTTON));

              list.Add(
               GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.POSTaskPad), rrAppItemType.Form,
                   AppResource.MSG_POSTASK_PADS, "GHARDWARE", null, Properties.Resources.form_2_16),
                 ManagerRights.Setup.Hardware.POSTASKPAD));

              //Misc

               list.Add(
                GetApplicationItem(new rrApplicationItem("GMISC", rrAppItemType.Group,
                    AppResource.MENU_GRP_MISCELLANEOUS, null, null, Properties.Resources.Batch_List_3_16),
                  ManagerRights.Setup.Miscellaneous.KEY));

               // The caption comes from frmCustomFields.FORM_NAME instead of AppResource, and the
               // entry is a Window.
               list.Add(
                 GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(AccountCustomFieldsID), rrAppItemType.Window,
                    frmCustomFields.FORM_NAME, "GMISC", null, Properties.Resources.Custom_Fields_5_16),
                   ManagerRights.Setup.Miscellaneous.CUSTOM_FIELDS));

               list.Add(
                 GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmPrinterSettingsID), rrAppItemType.Window,
                     AppResource.FRM_PRINTERSETTINGS, "GMISC", null, Properties.Resources.Print_Statement_4_16a1),
                   ManagerRights.Setup.Miscellaneous.PRINTER_SETTINGS));

               list.Add(GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmItemCustomPropertiesID), rrAppItemType.Form,
                     AppResource.FRM_ITEMPROPERTIES, "GMISC", null, Properties.Resources.item),
                     ManagerRights.Setup.Miscellaneous.ITEM_PROPERTIES));

               // The last group's entries use the local identifiers for item properties and random
               // weight EAN-13 settings. The EAN-13 entry reuses the receipt formats icon.
               list.Add(GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(frmRandomWeightEAN13ID), rrAppItemType.Form,
                     AppResource.MENU_RANDOM_WEIGHT_EAN13, "GMISC", null, Properties.Resources.Receipt_Formats),
                     ManagerRights.Setup.Miscellaneous.RANDOM_WEIGHT_EAN13));



            // Entries keep the order they were added in: the first group, its children, the next
            // group, and so on.
            return list.ToArray();
        }

        /// <summary>
        /// Builds one top-level "SECURITY" entry whose subitems cover login management, role
        /// editing and password change.
        /// </summary>
        public override rrMainMenuItem[] GetMainMenuItems()
        {
            // Any host other than the point of sale receives null, so the Security submenu exists
            // only there.
            if (_module.HostType != RmsHostTypeEnum.PointOfSale)
            {
                return null;
            }

            List<rrMainMenuItem> items = new List<rrMainMenuItem>();

            List<rrMainMenuItem> subitems = new List<rrMainMenuItem>();

            subitems = new List<rrMainMenuItem>();

            // The boolean passed for login management is IsAdmin combined with IsDirect. A user
            // who is admin but not direct gets false here.
            subitems.Add(new rrMainMenuItem(CreateMenuKey(frmLoginCashierListEdit.FORM_ID), FormLoginManager.FORM_NAME, string.Empty, _module.Context.Access.IsAdmin && _module.Context.Access.IsDirect));

            // The two role editor entries are added only for the core application, and both are
            // created with Enabled set to false.
            if (_module.CoreApplication)
            {
                // The numbers 3010 and 3011 go through CreateMenuKey, which prefixes the module
                // descriptor number, so the final keys are module-scoped.
                subitems.Add(new rrMainMenuItem(CreateMenuKey(3010), frmAppRoleEdit.FORM_NAME, string.Empty, _module.Context.Access.IsAdmin) { Enabled = false });
                subitems.Add(new rrMainMenuItem(CreateMenuKey(3011), frmLoginRoleEdit.FORM_NAME, string.Empty, _module.Context.Access.IsAdmin) { Enabled = false });
            }
            
            // Password change depends only on IsDirect, not on IsAdmin. NewGroup marks it as
            // starting a new group within the submenu.
            subitems.Add(new rrMainMenuItem(CreateMenuKey(FormLoginManager.FORM_PASSWORD), frmPasswordChange.FORM_NAME, string.Empty, _module.Context.Access.IsDirect) { NewGroup = true });

            // The parent uses the fixed key "SECURITY" and a literal caption rather than a
            // resource string, and is attached under the File menu.
            rrMainMenuItem item = new rrMainMenuItem("SECURITY", "Security", string.Empty, true);
            item.Parent = rrMainMenuParent.File;
            item.SubItems = subitems.ToArray();
            items.Add(item);

            return items.ToArray();
        }

        bool AccessOK(string token)
        {
            return true;
        }

        /// <summary>
        /// Delegates to ModuleAppHelper with the descriptor number first, so the same local key in
        /// two modules yields different menu keys.
        /// </summary>
        string CreateMenuKey(int key)
        {
            return ModuleAppHelper.CreateMenuKey(_module.Descriptor.Number, key);
        }

        /// <summary>
        /// Collects access rules through an AccessRuleBuilder. Only the rules from
        /// arAdminSetup.Build() are added.
        /// </summary>
        public override rrAccessRule[] GetAccessRules()
        {
            AccessRuleBuilder list = new AccessRuleBuilder();

            list.Add(arAdminSetup.Build());

            // Returns whatever the builder's Select yields for the added rules, as an array.
            return list.Select();
        }
    }
}
