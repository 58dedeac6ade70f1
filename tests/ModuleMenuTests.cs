/*
 * xUnit tests that drive the module through a TestHost and check what each key or callback does:
 * which windows open and with what arguments, which rows get stored, which outside processes start
 * and which menu entries are enabled. Each test builds its own host, optionally with host type
 * "POS2" or "ADDIN", and disposes it through using. The shared helpers follow one order: snapshot
 * the open forms or processes, run Module.Execute or LookupTable, then diff against the snapshot
 * and close or kill whatever is new. This keeps windows and programs from one assertion out of the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.POP.FormMngApp;
using MELDADEX.RMS.AddIn;
using MELDADEX.RMS.BO;
using Xunit;

namespace MELDADEX.RMS.Forms.Tests
{
    /// <summary>The module's menus, their rights and Execute dispatch, the callbacks it hands the POP screens, its lookups and its entry points.</summary>
    public class ModuleMenuTests
    {
        // Menu entries and what each opens: a POP window "POP - <method>" (with arguments it must list, after '|') or a module/host window.
        private const string Screens = "941000143 OpenReasonCode, 941000162 OpenTares, 941000136 OpenSalesRepresentative, 941000137 OpenTimeClock, "
            + "941000275 OpenPasswordPolicy, 941000146 OpenPOSUserRoles, 941000147 OpenManagerUserRoles, 941000135 frmCashiersList, "
            + "941000152 OpenShipVia, 941000156 OpenShippingCarrier, 941000153 OpenPayTerm, 941000154 OpenPurchaser, 941000111 OpenCharge, "
            + "941000159 OpenStoreConfiguration|= ItemMask, 951004203 frmProcessdisplay, 941000131 OpenItemTax, 941000132 OpenSalesTax, "
            + "941000133 frmCurrenciesList, 941000134 OpenTenderTypes, 941001223 OpenCustomerPolicy, 101113101 frmEmailSettings, "
            + "941001210 OpenRegister, 941001211 OpenPoleDisplay, 941001212 OpenNetDisplayChannels, 941001214 OpenReceiptFormats, "
            + "941001217 OpenPOSProfile, 941001213 OpenCustomPosButton, 941001215 OpenPOSTaskPad, 101100003 frmCustomFields, "
            + "101113051 frmPrinterSettings, 101113053 OpenItemProperties, 101113054 frmRandomWeightEAN13, 941000110 OpenRMSItem|cashier = 1, "
            + "941000112 OpenItemMessage, 201203001 frmItemMatrixList, 941000120 OpenRMSDepartment, 941000130 OpenRMSCategory, "
            + "941000140 OpenQuantityDiscount, 941000141 frmScheduleList, 941000171 OpenAdvItemUpdateWizard, 941000160 OpenPrintLabelWizard, "
            + "941000161 : MELDADEX:, " // COM wizard: Mono has no ProgID activation; the error box the code shows
            + "941000151 OpenSupplier, 941000155 OpenSupplierWksh, 951004030 OpenOrder|type = Purchase|= True, 951004012 OpenReqWksh|type = Purchase, "
            + "951004010 OpenOrder|type = Return|= True, 951004020 OpenOrder|type = SalesOrder|= True, 951004011 OpenInvtWksh, "
            + "951004013 OpenReqWksh|type = Return, 951004111 OpenInvoice|type = Purchase|= True, 951004112 OpenInvoice|type = Return|= True, "
            + "951004113 OpenInvWksh, 951004202 OpenOfflineInv|cashier = 1, 951005010 OpenOrder|type = Purchase|= False, "
            + "951005015 OpenOrder|type = SalesOrder|= False, 951005014 OpenOrder|type = Return|= False, 951005011 OpenReceipt|type = Purchase, "
            + "951005012 OpenInvoice|type = Purchase|= False, 951005013 OpenInvoice|type = Return|= False, 941000274 BackupDatbase, "
            + "941000270 OpenLabelDesigner, 971001111 Open_JournalViewer, 941000278 OpenPostClosedBatches, 941000279 OpenUpdateBatchInfoList";

        // Menu entries that open no screen of this module: the accounting screens (no handler here), and the two outside programs.
        private const string NotScreens = "F:101113008 F:101113006 F:101113001 F:101113002 F:101113003 F:101113031 F:901003001 W:101113050 "
            + "F:101113090 F:951004201 F:941000277";

        /// <summary>
        /// Checks two things: the module's non-group menu keys are exactly the keys in Screens plus
        /// NotScreens, and every key in Screens opens a window whose description holds the expected
        /// text.
        /// </summary>
        [Fact]
        public void EveryMenuEntryOpensItsScreen()
        {
            using (var host = new TestHost())
            {
                // Each Screens entry is split at ", ". Its first nine characters are the number,
                // prefixed with "F:", and everything after the following space is the expected
                // text. For example, "941000159 OpenStoreConfiguration|= ItemMask" gives key
                // "F:941000159" and value "OpenStoreConfiguration|= ItemMask". A repeated number
                // would make ToDictionary throw.
                var screens = Screens.Split(new[] { ", " }, StringSplitOptions.None).ToDictionary(e => "F:" + e.Substring(0, 9), e => e.Substring(10));
                // Group items are left out because they only hold sub-items; every other item's
                // Key must appear in one of the two lists.
                var entries = Menu(host).Where(i => i.Type != rrAppItemType.Group).Select(i => i.Key);
                // Both sides are sorted before comparing. A menu entry added or dropped without
                // updating Screens or NotScreens fails here, and so does a key that appears twice
                // on one side only.
                Assert.Equal(screens.Keys.Concat(NotScreens.Split(' ')).OrderBy(k => k), entries.OrderBy(k => k));
                foreach (var pair in screens)
                    AssertOpens(host, pair.Key, null, pair.Value);
            }
        }

        [Fact]
        public void NamedKeysReportsAndKeysWithoutMenuEntryReachTheirScreens()
        {
            // Each entry is "key expected", split at the first space. The keys use the M:, F: and
            // R: prefixes, and the expected part may hold '|'-separated pieces, as in Screens.
            string screens = "M:UOM ShowSetUOM, M:GLACC ShowSetGL, M:ROUNDCFG ShowRoundingConfig, "
                + "F:DB_CREATE OpenCreateDbWizard, F:DB_BACKUP BackupDatbase, F:REIDX Reindex, F:DB_SETNTN SetNextTransNumber, "
                + "F:DEL_TRANLOGS DeleteTransactions, F:DEL_AUDITLOGS DeleteAuditLogs, F:DB_NEW_QUERY NewQuery, F:Resource Resource, "
                + "R:Std_Sales ShowReport|report = Sales, R:Acc_Aged ShowReport|report = Aged, R:POP_Z1 FormRepMgt.Print|report = Z1, "
                + "F:901003095 frmCommunication, F:941000139 frmAccountTypeList, F:941000144 OpenStoreConfiguration|= Application";
            using (var host = new TestHost())
            {
                foreach (string entry in screens.Split(new[] { ", " }, StringSplitOptions.None))
                    AssertOpens(host, entry.Substring(0, entry.IndexOf(' ')), null, entry.Substring(entry.IndexOf(' ') + 1));
                // Opened returns "" when no new form appears, so both unknown keys together must
                // produce an empty string.
                Assert.Equal("", Opened(host, "M:NO_SUCH", null) + Opened(host, "R:Xyz_Sales", null));
                // A store-admin launch loads the engine with the admin login and no cashier.
                var engine = host.Module.POPModule;
                // The parameter carries an admin marker and a connection string. The window
                // description must then show the engine login and cashier reported for that
                // launch.
                string admin = Opened(host, "F:941000143", "ST_ADMIN!/CN:Data Source=store.db;User ID=sa");
                Assert.Contains("engine login = sa@store.db", admin);
                Assert.Contains("engine cashier = (none)", admin);
                Opened(host, "F:941000143", null);
                // The reference captured before the admin launch must be back after a normal call,
                // so the admin engine does not stay in POPModule.
                Assert.Same(engine, host.Module.POPModule); // the next normal call gets the normal login's engine again
                // A key built by CreateFormKey from Database.SalesTax must reach the same
                // OpenSalesTax screen as the menu entry.
                AssertOpens(host, ModuleAppHelper.CreateFormKey(Database.SalesTax), null, "OpenSalesTax");
                // Left open: closing it runs VB command 50 (COM), which Mono cannot activate.
                host.Module.Execute("F:201203010", null);
                Assert.True(TestHost.Find<frmICWItemListEdit>().Visible);
            }
        }

        [Fact]
        public void RightsEnableEntriesForAdministratorAndNoneForViewOnlyUser()
        {
            using (var host = new TestHost("POS2"))
            {
                // SQLite: the SQL Server LAN and SQL CE entries stay disabled even for the administrator.
                var admin = Menu(host);
                // With the default login, the only disabled entries are these three keys, in
                // sorted order.
                Assert.Equal(new[] { "F:941000155", "F:941000171", "W:101113050" }, admin.Where(i => !i.Enabled).Select(i => i.Key).OrderBy(k => k));
                Assert.True(Security(host).Single(s => s.Caption == FormLoginManager.FORM_NAME).Enabled);

                // A cashier with Privileges 0 and an empty password is added, and the context logs
                // on as that cashier. Menu and Security are then rebuilt for the new rights.
                host.Sql("INSERT INTO Cashier (Number, Name, Password, Privileges) VALUES ('2', 'Viewer', '', 0)");
                Assert.True(((BusinessContext)host.Context).Logon("2", ""));
                var viewer = Menu(host);
                Assert.Empty(viewer.Where(i => i.Enabled));
                Assert.DoesNotContain(viewer, i => i.Key == "F:941000161"); // the inventory wizard is left out for view-only users
                // The viewer's menu is exactly one item shorter than the admin's, and that item is
                // the wizard checked just above.
                Assert.Equal(admin.Count - 1, viewer.Count);
                var security = Security(host);
                Assert.False(security.Single(s => s.Caption == FormLoginManager.FORM_NAME).Enabled);
                // The last security sub-item stays enabled for the viewer even though every menu
                // entry is disabled.
                Assert.True(security.Last().Enabled); // password change: direct access only
            }
        }

        [Fact]
        public void MainWindowKeyFieldRunsKeysThatOnlyTheHostsOtherMenusOffer()
        {
            using (var host = new TestHost())
            {
                // The main window is shown, and the keys below go through the main window itself
                // rather than Module.Execute.
                host.Main.Show();
                TestHost.Execute(host.Main, "F:941000139");
                Assert.True(TestHost.Find<frmAccountTypeList>().Visible);
                // An unknown key typed there opens nothing and returns an empty result.
                Assert.Empty(TestHost.Execute(host.Main, "F:999999999"));
            }
        }

        [Fact]
        public void AddInHostTypeSetsAddInModeForTheMaskEditorGateway()
        {
            // With the ADDIN host type, GetData(10) returns "1". With the default host it returns
            // null, so the value follows the host type of the current host.
            using (var host = new TestHost("ADDIN"))
                Assert.Equal("1", new NetGW().GetData(10));
            using (var host = new TestHost())
                Assert.Null(new NetGW().GetData(10));
        }

        [Fact]
        public void SecurityMenuOfPointOfSaleHostOpensLoginsAndRoleEditors()
        {
            // A default host offers no main-menu items at all. The POS2 host offers exactly one,
            // under File, and its first three sub-items each open a different editor, which is
            // closed as soon as it appears.
            using (var host = new TestHost())
                Assert.Null(new ModuleAppAdmin(host.Module).GetMainMenuItems());
            using (var host = new TestHost("POS2"))
            {
                var main = new ModuleAppAdmin(host.Module).GetMainMenuItems().Single();
                Assert.Equal(rrMainMenuParent.File, main.Parent);
                var subs = main.SubItems;
                TestHost.WhenShown<frmLoginCashierListEdit>(() => host.Module.Execute(subs[0].Key, null), f => f.Close());
                TestHost.WhenShown<frmAppRoleEdit>(() => host.Module.Execute(subs[1].Key, null), f => f.Close());
                TestHost.WhenShown<frmLoginRoleEdit>(() => host.Module.Execute(subs[2].Key, null), f => f.Close());
            }
        }

        [Fact]
        public void StoreConfigurationMaskCallbackRunsMaskEditor()
        {
            using (var host = new TestHost())
            {
                // Show returns the single new POP window, whose argument list must mark it as the
                // System details view.
                var screen = Show(host, "M:STORE_CONFIG");
                Assert.Contains("details = System", Arguments(screen));
                // The mask typed here is handed to the mask editor. After SAVE1, the label shows
                // what the callback got back from it.
                TestHost.Find(screen, "txtMaskEditor").Text = "0000{N:5}";
                TestHost.WhenShown<frmICWMaskEditor>(() => Press(screen, "btnMaskEditor"), f => TestHost.Click(f, "SAVE1"));
                Assert.Equal("returned 1{N:5}", TestHost.Find(screen, "lblMaskEditor").Text);
            }
        }

        [Fact]
        public void TimeClockCashierPickerRunsCashierLookup()
        {
            using (var host = new TestHost())
            {
                // 941000137 is the time clock entry listed in Screens, opened here through a key
                // built by CreateFormKey.
                var screen = Show(host, ModuleAppHelper.CreateFormKey(941000137));
                // Picking a cashier with OK returns it to the screen. Closing the list instead
                // leaves the callback with null, which the label shows as "(null)".
                TestHost.WhenShown<frmCashiersList>(() => Press(screen, "btnCashierPicker"), f => Press(f, "btnOK"));
                Assert.Equal("returned 1:1:Administrator", TestHost.Find(screen, "lblCashierPicker").Text);
                TestHost.WhenShown<frmCashiersList>(() => Press(screen, "btnCashierPicker"), f => f.Close());
                Assert.Equal("returned (null)", TestHost.Find(screen, "lblCashierPicker").Text);
            }
        }

        [Fact]
        public void ProfileTokenListCallbackShowsTokensOfThatProfile()
        {
            using (var host = new TestHost())
            {
                // Profile 7 gets two tokens and profile 8 gets one, so the list opened for profile
                // 7 must show T1 and T2 but not T3.
                host.Sql("INSERT INTO Token (ProfileID, AccountNumber) VALUES (7, 'T1'), (7, 'T2'), (8, 'T3')");
                var screen = Show(host, ModuleAppHelper.CreateFormKey(941001220));
                TestHost.Find(screen, "txtTokenList").Text = "7";
                TestHost.WhenShown<frmTokenList>(() => Press(screen, "btnTokenList"), f =>
                {
                    var grid = (UltraGrid)TestHost.Find(f, "ListGrid");
                    Assert.Equal(new object[] { "T1", "T2" }, grid.Rows.Select(r => r.Cells["AccountNumber"].Value).ToArray());
                    // Only the visible grid columns are compared, sorted by name, so hidden
                    // columns and column order don't matter.
                    Assert.Equal("AccountNumber CardNumber CardType ExpDate FirstName LastName ProfileID",
                        string.Join(" ", grid.View.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name).OrderBy(n => n)));
                    f.Close();
                });
                Assert.Equal("token list of profile 7 closed", TestHost.Find(screen, "lblTokenList").Text);
            }
        }

        [Fact]
        public void AccountAndCashierDrillDownsReachAccountsModuleAndCashierCard()
        {
            using (var host = new TestHost())
            {
                var screen = Show(host, ModuleAppHelper.CreateFormKey(101119011));
                TestHost.Find(screen, "txtAccountRecord").Text = "42";
                // At this point no module is registered under 110, so the press must do nothing.
                // Calls later shows that only the three presses made after registration reached
                // the module.
                Press(screen, "btnAccountRecord"); // no accounts module loaded: nothing happens
                var accounts = new AccountsModule(host.Manager);
                // The fake module is registered under 110, the same number its Descriptor reports.
                host.Manager.Add(110, accounts);
                Press(screen, "btnAccountRecord");

                // The second argument "77" is passed as param and must appear as the report
                // argument of the new window.
                var report = Show(host, "R:QRP_Sales", "77");
                Assert.Contains("report = 77", Arguments(report));
                // The drill-down text is "table:value". An ar_account value goes to the accounts
                // module, while a customer value opens the POP customer card, whose own account
                // button is pressed inside it.
                TestHost.Find(report, "txtDrillDownWithForm").Text = "ar_account:43";
                Press(report, "btnDrillDownWithForm");
                TestHost.Find(report, "txtDrillDownWithForm").Text = "customer:C1";
                TestHost.WhenShown<MELDADEX.RMSPOP.Forms.frmCustomerCard>(() => Press(report, "btnDrillDownWithForm"), card =>
                {
                    TestHost.Find(card, "txtAccountInfo").Text = "44";
                    Press(card, "btnAccountInfo");
                    card.Close();
                });
                // The calls arrive in order: the screen's account, the report's drill-down, then
                // the customer card's account. Each is recorded as key, space, param.
                Assert.Equal(new[] { "O:ACC 42", "O:ACC 43", "O:ACC 44" }, accounts.Calls);

                // A Cashier drill-down opens the cashier card, which must show the Administrator's
                // name somewhere among its controls.
                TestHost.Find(report, "txtDrillDown").Text = "Cashier:1";
                TestHost.WhenShown<frmCashiers>(() => Press(report, "btnDrillDown"), card =>
                {
                    Assert.Contains(TestHost.AllControls(card), c => c.Text == "Administrator");
                    card.Close();
                });
            }
        }

        [Fact]
        public void CustomFieldsAndEmailSettingsAreStored()
        {
            using (var host = new TestHost())
            {
                TestHost.WhenShown<frmCustomFields>(() => host.Module.Execute(ModuleAppHelper.CreateFormKey(101100003), null), f =>
                {
                    // The first row's Caption cell is edited through the grid's editing control,
                    // as a user would, and then saved with OK.
                    var grid = TestHost.AllControls(f).OfType<DataGridView>().First();
                    grid.CurrentCell = grid.Rows[0].Cells["Caption"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "Shoe size";
                    grid.EndEdit();
                    Press(f, "btnOK");
                });
                // Only the non-empty caption for owner 101100003 is read, so other rows with blank
                // captions cannot match.
                Assert.Equal("Shoe size", host.Scalar("SELECT Caption FROM HostCustomField WHERE OwnerID = 101100003 AND Caption <> ''"));

                // Saving the email settings shows a message box. AnswerMessageBox answers it and
                // returns its caption.
                string caption = TestHost.AnswerMessageBox(() =>
                    TestHost.WhenShown<frmEmailSettings>(() => host.Module.Execute(ModuleAppHelper.CreateFormKey(101113101), null), f =>
                    {
                        TestHost.Find(f, "txtSender").Text = "shop@example.com";
                        Press(f, "btnOK");
                    }));
                Assert.Equal("MELDADEX", caption);
                Assert.Equal("shop@example.com", host.Scalar("SELECT SenderAddress FROM HostEmailSetting WHERE ID = 1"));
            }
        }

        [Fact]
        public void PhysicalInventoryAndImportUtilityStartWithTheirArguments()
        {
            using (var host = new TestHost())
            {
                // Without a custom configuration, the inventory program gets the arguments "1" and
                // "False", and the import utility gets "-f" and "StartFromManager".
                Assert.Equal("1|False", Started(host, 951004201, "Inventory Count"));
                Assert.Equal("-f|StartFromManager", Started(host, 941000277, "Import Utility"));
                // The configuration file sits in a folder whose name contains a space. Its full
                // path must reach the program as a single argument after "-c".
                string config = Path.Combine(Path.GetTempPath(), "my settings", ConfigurationManagement.DefaultFileName);
                Directory.CreateDirectory(Path.GetDirectoryName(config));
                File.WriteAllText(config, "");
                // These are static settings, so they are set only for these two calls. The finally
                // block restores them so later tests see the normal configuration.
                ConfigurationManagement.loadedWithCustomCommandLineArgs = true;
                string current = ConfigurationManagement.currentConfigFileName;
                ConfigurationManagement.currentConfigFileName = config;
                try
                {
                    Assert.Equal("1|False|-c|" + config, Started(host, 951004201, "Inventory Count"));
                    Assert.Equal("-c|" + config, Started(host, 941000277, "Import Utility"));
                }
                finally
                {
                    ConfigurationManagement.loadedWithCustomCommandLineArgs = false;
                    ConfigurationManagement.currentConfigFileName = current;
                }
            }
        }

        [Fact]
        public void LookupTableServesItemsMessagesCustomersAndSuppliers()
        {
            using (var host = new TestHost())
            {
                // Each table gets a filler row and a target row, so finding the second row shows
                // that the lookup code, not the first row, decided the result.
                host.Sql("INSERT INTO Item (ItemLookupCode, Description) VALUES ('A0', 'x'), ('A1', 'apple');"
                    + "INSERT INTO ItemMessage (Title, Message) VALUES ('M0', 'x'), ('M1', 'hello');"
                    + "INSERT INTO Customer (AccountNumber, FirstName) VALUES ('C0', 'x'), ('C1', 'Ann');"
                    + "INSERT INTO Supplier (Code, Name) VALUES ('S0', 'x'), ('S1', 'Sup')");
                Assert.Equal("apple", Pick<frmItemList, borItemBase>(host, "Item", "A1").Description);
                // The message is looked up by "2" rather than by its title, and the text returned
                // is that of the second message inserted.
                Assert.Equal("hello", Pick<frmItemMessageList, borItemMessage>(host, "ItemMessage", "2").Message);
                Assert.Equal("C1", Pick<frmCustomerList, borCustomerBase>(host, "Customer", "C1").AccountNumber);
                TestHost.WhenShown<frmCustomerList>(() => host.Module.LookupTable("Customer", 0, host.Module.LookupRule, "C1"), f =>
                {
                    // RecAdd opens the customer card in mode A with customer 0, and RecEdit opens
                    // it in mode E with the active row's customer.
                    Assert.Equal("customer = 0; form key = CUSTOMER; mode = A", CustomerCard(() => TestHost.Click(f, "RecAdd")));
                    Assert.Equal("customer = 2; form key = CUSTOMER; mode = E", CustomerCard(() => TestHost.Click(f, "RecEdit")));
                    f.Close();
                });
                Assert.Equal("Sup", Pick<frmSupplierList, borSupplierBase>(host, "Supplier", "S1").Name);
                // When the supplier list is closed without OK, the lookup returns null.
                TestHost.WhenShown<frmSupplierList>(() => Assert.Null(host.Module.LookupTable("Supplier", 0, host.Module.LookupRule, "S1")), f => f.Close());
                // A table that no module handles also comes back null.
                Assert.Null(host.Module.LookupTable("NoSuchTable", 0, host.Module.LookupRule, "x")); // handed to the host: no module has it
            }
        }

        [Fact]
        public void PosAddInReadsTextsAndCustomButtonCommands()
        {
            using (var host = new TestHost("POS2"))
            {
                host.Sql("INSERT INTO PosCustomButton (ID, Caption, Command) VALUES (1, 'Gift', 'GIFT'), (2, 'Tip', 'TIP')");
                host.Module.Fault = null; // the fashion component's fault (no COM activation under Mono) would stop a second Validate
                Assert.True(host.Module.Validate()); // loads the buttons into the context
                IPOS2AddIn addIn = host.Module.QueryInterface<IPOS2AddIn>();
                // Two queries for the add-in interface return the same instance.
                Assert.Same(addIn, host.Module.QueryInterface<IPOS2AddIn>());
                // GetData(1) yields "TIP", the command stored with the second button, not "GIFT".
                Assert.Equal("TIP", addIn.GetData(1));
                // For this key, GetText returns the key itself.
                Assert.Equal("FRM_LOGINS", addIn.GetText("FRM_LOGINS"));
                Assert.Null(addIn.Execute(1, "x"));
                // An interface the module does not offer is answered with null.
                Assert.Null(host.Module.QueryInterface<IDisposable>());
            }
        }

        [Fact]
        public void ValidateWithoutLogonRecordsAndShowsFaultOnce()
        {
            using (var host = new TestHost())
            {
                // The fashion component's build fails (no COM activation under Mono): a fault, and Validate goes on.
                Assert.Equal(ModuleContextFaultEnum.GetCompanyInfo, host.Module.Fault.Type);
                // A new context and manager are built with the connection string and "1", and no
                // logon is made before Validate.
                var context = host.Builder.GetContext(new[] { host.ConnectionString, "1" });
                var manager = new ModuleManager(context);
                using (new frmMain(manager))
                {
                    var module = host.Builder.GetModule(manager, null);
                    bool valid = true;
                    // The first Validate shows a message box, which is closed, and then returns
                    // false with the fault type changed to Error.
                    TestHost.WhenShown<Form>(() => valid = module.Validate(), box => box.Close());
                    Assert.False(valid);
                    Assert.Equal(ModuleContextFaultEnum.Error, module.Fault.Type);
                    Assert.False(module.Validate()); // the fault stays: no second try, no second message
                }
            }
        }

        [Fact]
        public void GetContextWithArgumentsChecksTablesUnlessSkipped()
        {
            using (var host = new TestHost())
            {
                host.Sql("DROP TABLE Currency");
                // With "1", the dropped Currency table is not recreated, and the builder returns a
                // plain DesktopContext.
                Assert.IsType<DesktopContext>(host.Builder.GetContext(new[] { host.ConnectionString, "1" }));
                Assert.Equal(0L, host.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'Currency'"));
                // With "0", the tables are checked, Currency comes back, and the builder returns a
                // BusinessContext that can log on.
                var context = (BusinessContext)host.Builder.GetContext(new[] { host.ConnectionString, "0" });
                Assert.Equal(1L, host.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'Currency'"));
                Assert.True(context.Logon("1", "admin"));
                host.Sql("DROP TABLE Currency");
                // Called with only the connection string, it behaves like "0" and checks the
                // tables again.
                Assert.IsType<DesktopContext>(host.Builder.GetContext(new[] { host.ConnectionString })); // no flag: tables checked
                Assert.Equal(1L, host.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'Currency'"));
            }
        }

        // ---- helpers ----

        private class AccountsModule : ModuleContextBase
        {
            /// <summary>
            /// Records each Execute call as key, space, param, in call order, for the drill-down
            /// test.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public AccountsModule(IModuleManager manager) : base(manager) { }
            public override ModuleDescriptor Descriptor => new ModuleDescriptor(110, "Accounts");
            public override ModuleAppBase[] GetApplications() => new ModuleAppBase[0];
            public override void Execute(string key, string param, object filters = null) => Calls.Add(key + " " + param);
        }

        /// <summary>
        /// Collects every application's menu items into one list. An application that returns null
        /// for its menu items adds nothing.
        /// </summary>
        private static List<rrApplicationItem> Menu(TestHost host) =>
            host.Module.GetApplications().SelectMany(a => a.GetMenuItems() ?? new rrApplicationItem[0]).ToList();

        /// <summary>
        /// Takes the sub-items of the single main-menu item. It throws when the host offers none or
        /// more than one, so it is used only with a POS2 host.
        /// </summary>
        private static rrMainMenuItem[] Security(TestHost host) => new ModuleAppAdmin(host.Module).GetMainMenuItems().Single().SubItems;

        /// <summary>
        /// Each '|'-separated piece of expected must appear somewhere in the opened windows'
        /// description, in any order. The failure message names the key, what was shown, and the
        /// missing piece.
        /// </summary>
        private static void AssertOpens(TestHost host, string key, string param, string expected)
        {
            string shown = Opened(host, key, param);
            foreach (string part in expected.Split('|'))
                Assert.True(shown.Contains(part), key + " showed " + shown + ", not " + part);
        }

        /// <summary>Runs the key and gives the windows it opened ("type: title: arguments"), closing them (modal ones when shown).</summary>
        private static string Opened(TestHost host, string key, string param)
        {
            // Forms already open are recorded so that only forms opened by this key are described
            // and closed.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var shown = new List<string>();
            // A modal form blocks Execute until it closes. Its message loop still runs this
            // Windows Forms timer, so every 50 ms the timer describes and closes new modal forms,
            // which lets Execute return.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Modal && f.Visible).ToList())
                {
                    shown.Add(Describe(f));
                    f.Close();
                }
            };
            timer.Start();
            // The timer is stopped and disposed even if Execute throws, so it cannot close forms
            // during later calls.
            try { host.Module.Execute(key, param); }
            finally { timer.Stop(); timer.Dispose(); }
            // Modeless forms that are still open after Execute returns are described, then closed
            // and disposed.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToList())
            {
                shown.Add(Describe(f));
                f.Close();
                f.Dispose();
            }
            // One window gives a single description, and several windows are joined with " || ".
            // No new window gives "".
            return string.Join(" || ", shown);
        }

        private static string Describe(Form f)
        {
            // Non-POP forms end with an empty argument part after the last ": ".
            return f.GetType().Name + ": " + f.Text + ": " + (f is PopScreen ? Arguments((PopScreen)f) : "");
        }

        /// <summary>
        /// The arguments are the items of the screen's lstArguments list box, joined with "; ".
        /// </summary>
        private static string Arguments(PopScreen screen) => string.Join("; ", ((ListBox)TestHost.Find(screen, "lstArguments")).Items.Cast<object>());

        /// <summary>Runs call, which must open the POP engine's customer card; gives the card's arguments and closes it.</summary>
        private static string CustomerCard(Action call)
        {
            string shown = null;
            TestHost.WhenShown<MELDADEX.RMSPOP.Forms.frmCustomerCard>(call, card => { shown = Arguments(card); card.Close(); });
            return shown;
        }

        /// <summary>Runs the key and gives the POP window it opened.</summary>
        private static PopScreen Show(TestHost host, string key, string param = null)
        {
            var before = Application.OpenForms.OfType<PopScreen>().ToList();
            host.Module.Execute(key, param);
            // Single fails the test unless exactly one new POP window opened.
            return Application.OpenForms.OfType<PopScreen>().Single(f => !before.Contains(f));
        }

        /// <summary>Opens the table's lookup at the code, checks that row is the active one and picks it with OK.</summary>
        private static TRecord Pick<TForm, TRecord>(TestHost host, string table, string code) where TForm : frmBaseList
        {
            object picked = null;
            TestHost.WhenShown<TForm>(() => picked = host.Module.LookupTable(table, 0, host.Module.LookupRule, code), f =>
            {
                // A row must be active when the list opens, which shows the lookup positioned at
                // the code it was given.
                Assert.NotNull(f.ActiveDataRowObject);
                Press(f, "btnOK");
            });
            // Fails if the lookup returned null or another type; otherwise it returns the record
            // with its proper type.
            return Assert.IsAssignableFrom<TRecord>(picked);
        }

        /// <summary>Runs the menu entry that starts an outside program, gives the arguments it was started with and ends it.</summary>
        private static string Started(TestHost host, int key, string folder)
        {
            // The program is found by its path under the test's base directory, searched for in
            // the command lines of processes that did not exist before Execute.
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            var before = new HashSet<int>(Process.GetProcesses().Select(p => p.Id));
            host.Module.Execute(ModuleAppHelper.CreateFormKey(key), null);
            // It polls up to 100 times, 50 ms apart, so it waits roughly five seconds before
            // giving up.
            for (int i = 0; i < 100; i++)
            {
                foreach (Process p in Process.GetProcesses().Where(p => !before.Contains(p.Id)))
                {
                    string line;
                    // The command line is read from /proc, where arguments are separated by NUL
                    // characters. A process that ends between listing and reading throws
                    // IOException and is skipped.
                    try { line = File.ReadAllText("/proc/" + p.Id + "/cmdline"); }
                    catch (IOException) { continue; }
                    int at = line.IndexOf(program, StringComparison.Ordinal);
                    if (at < 0)
                        continue;
                    // The program is killed as soon as it is found, so it does not outlive the
                    // test.
                    p.Kill();
                    // The text is cut from the program path onward, the trailing NUL is trimmed,
                    // and the rest is split at NULs. For example, program, "1", "False" gives
                    // "1|False" once the program part is skipped.
                    string[] parts = line.Substring(at).TrimEnd('\0').Split('\0');
                    return string.Join("|", parts.Skip(1));
                }
                System.Threading.Thread.Sleep(50);
            }
            // Reached only when no new process showed the program path in time.
            throw new InvalidOperationException("no program started from " + program);
        }

        /// <summary>Clicks the button as a user does (it must be shown and enabled).</summary>
        private static void Press(Control root, string name)
        {
            // The cast fails if the control is not a Button. The assertion makes a hidden or
            // disabled button fail the test with its name instead of being clicked.
            var button = (Button)TestHost.Find(root, name);
            Assert.True(button.Visible && button.Enabled, name + " is not clickable");
            button.PerformClick();
        }
    }
}
