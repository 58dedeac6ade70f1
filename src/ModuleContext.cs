/*
 * Hosts the RMS manager module: it builds and caches the POP engine and turns menu, form and
 * report keys into POP forms, local dialogs, VB helper commands and external programs. Validate
 * first builds the POP engine, the VB helper and the module context. Execute then reads an
 * optional admin login from its param and routes the key to ExecuteMenu, ExecuteForm or the report
 * code. ExecuteMenu and ExecuteForm each read POPModule before opening anything. The
 * storeAdmInvoked flag and the pop/popAdm caches are the state these methods share, and several
 * private methods are handed to POP forms as callbacks.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using MELDADEX.APP.Admin.Core;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Core.Shared.Helper;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;
using MELDADEX.POP;
using MELDADEX.POP.FormMngApp;
using MELDADEX.RMS.AddIn;
using MELDADEX.RMS.AddOn;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;
using MELDADEX.RMSPOP.Common;
using MELDADEX.RMSPOP.Forms;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Each instance holds one card manager and one lookup manager, both created with this context.
    /// It also holds the POP engine caches and the admin-login state that Execute sets and
    /// POPModule reads.
    /// </summary>
    public class ModuleContext : ModuleContextRMS
    {
        private FormCardManager _cardm; // keep card record manager
        private FormLookupManager _lookup; // keep lookup manager
        private bool _coreapp; // flag if core application
        /// <summary>
        /// Stays null when the manager-only constructor is used, so anything reaching VBApp must
        /// allow for a missing helper.
        /// </summary>
        private VBAppHelper _vbapp;  // VB 6.0 application helper

        /// <summary>
        /// Command numbers passed to VBApp.Execute; ExecuteMenu maps menu names such as FB_OPT and
        /// FB_DIMS onto some of them.
        /// </summary>
        private const int FB_CMD_Setup = 2;
        private const int FB_CMD_AppModule = 7;
        private const int FB_CMD_AppCache = 8;
        private const int FB_CMD_MatrixReport = 15;
        private const int FB_CMD_MatrixOrder = 16;
        private const int FB_CMD_FashionOption = 20;
        private const int FB_CMD_FashionHQ = 21;
        private const int FB_CMD_FashionDimension = 22;
        private const int FB_CMD_FashionProfile = 23;
        private const int FB_CMD_FashionImport = 24;
        private const int FB_CMD_FashionExport = 25;
        private const int FB_CMD_FashionUserFiled = 26;
        private const int FB_CMD_FashionPriceRound = 27;
        private const int FB_CMD_WorksheetItem = 30;
        private const int FB_CMD_WorksheetMatrix = 31;
        private const int FB_CMD_WorksheetHQLink = 32;

        /// <summary>
        /// Set again by every Execute call from its param and left unchanged until the next call,
        /// so all POPModule reads between two calls use the same login mode.
        /// </summary>
        private bool storeAdmInvoked;
        /// <summary>
        /// Holds the text after the first /CN: of an admin param. It is only assigned when
        /// storeAdmInvoked becomes true, and POPModule ignores it while the flag is false.
        /// </summary>
        private string _adminConnectionString;

        /// <summary>
        /// Created on the first QueryInterface request for IPOS2AddIn, then returned unchanged for
        /// every later request.
        /// </summary>
        private raoPOS2 _aiPOS2;
        /// <summary>
        /// Cached POP engines built by POPModule: pop with the normal login, popAdm with the admin
        /// login.
        /// </summary>
        object pop;
        object popAdm;
        //
        // Constructor
        //
        internal ModuleContext(IModuleManager manager, RmsHostTypeEnum hosttype) : base(manager, hosttype)
        {
            // Only this constructor creates the VB helper and sets CoreApplication to true; both
            // managers receive this context.
            _vbapp = new VBAppHelper();
            _cardm = new FormCardManager(this);
            _lookup = new FormLookupManager(this);
            _coreapp = true;
        }

        internal ModuleContext(IModuleManager manager) : base(manager, RmsHostTypeEnum.Default)
        {
            // Here _vbapp stays null and the base gets RmsHostTypeEnum.Default, so VBApp returns
            // null and Validate skips the VB build.
            _cardm = new FormCardManager(this);
            _lookup = new FormLookupManager(this);
            _coreapp = false;
        }

        //
        // Public Properties
        //
        public FormCardManager Card // manage card record show/edit
        {
            get { return _cardm; }
        }

        public FormLookupManager Lookup // manage lookup form
        {
            get { return _lookup; }
        }

        public bool CoreApplication // set by main host modules only
        {
            get { return _coreapp; }
        }

        public VBAppHelper VBApp // call a VB 6.0 application 
        {
            get { return _vbapp; }
        }

        public bool HQMode
        {
            get
            {
                // True only when the manager's own context descriptor has number 2. The value is
                // read on each access and never cached.
                return this.Manager.Context.Descriptor.Number == 2;
            }
        }

        public override ModuleDescriptor Descriptor
        {
            // Produced by ContextBuilder.GetDescriptor on every read instead of being stored;
            // GetDatabaseAdmin passes this value on.
            get { return ContextBuilder.GetDescriptor(); }
        }

        //
        // Public Methods
        //
        public override MELDADEX.APP.Forms.ILookupable LookupTable(string table, int subtype, ILookupFormRule rule, string code)
        {
            // Hands all four arguments unchanged to the lookup manager created in the constructor.
            return _lookup.Table(table, subtype, rule, code);
        }

        public override ModuleAppBase[] GetApplications()
        {
            // Always six applications in a fixed order. Adding one means changing both the array
            // size and a slot; writing past index 5 throws IndexOutOfRangeException.
            var apps = new ModuleAppBase[6];

            apps[0] = new ModuleAppAdmin(this);
            apps[1] = new ModuleAppSystem(this);
            apps[2] = new ModuleAppDatabase(this);
            apps[3] = new ModuleAppRMSInventory(this);
            apps[4] = new ModuleAppRMSUtilities(this);
			apps[5] = new ModuleAppJournal(this);

            return apps;
        }

        public override DatabaseAdminBase GetDatabaseAdmin()
        {
            // Returns a new admin object on every call, built in modification mode from the
            // current descriptor.
            return new DatabaseAdmin(Descriptor, DatabaseAdminMode.Modification);
        }

        public override void Clear()
        {
        } 

        /// <summary>
        /// Returns false without doing any work when a fault is already recorded. Otherwise it
        /// builds the POP engine, the VB helper and the module context, and records a fault and
        /// shows the error if anything throws.
        /// </summary>
        public override bool Validate()
        {
            // there is fault, do not continue
            if (Fault != null)
                return false;

            // The steps run in order: POP engine, VB helper, create-item delegate, then context
            // build. An exception in any step skips the steps after it.
            try
            {
                // create POP object ahead of time
                pop = POPModule;
                // Before any Execute call storeAdmInvoked is false, so the read above fills the
                // normal-login cache that later normal reads reuse.
                if (Fault == null)
                {
                    // With a null helper the ?. yields null, and null == false is false, so no
                    // fault is raised. Only an explicit false from Build records the fault.
                    if (_vbapp?.Build(Context as IDatabaseContext, new NetGW()) == false)
                    {
                        // Recording this fault does not stop the method: it still installs the
                        // delegate, builds the context and returns true, so callers must check
                        // Fault to see the VB failure.
                        Fault = new ModuleContextFault(ModuleContextFaultEnum.GetCompanyInfo, 10, "VB Dll");
                    }  

                }
                // Assign delegates to create item forms.
                POP.Global.FormApp.OpenCreateItemForm = OpenCreateItemForm;

                // build context object
                ContextBuilder mcb = new ContextBuilder();
                // Runs only after the POP engine and the create-item delegate are in place, and
                // works on the context inherited from the base class.
                mcb.BuildModule(Context);

                return true;
            }
            catch (Exception e)
            {
                // The fault is built from the exception message alone. The error dialog is shown
                // before the method falls through to return false.
                Fault = ModuleContextFault.GetErrorFault(e.Message);
                Dialog.HandleError(this, e);
            }
            return false;
        }

        public override void Initialize()
        {
        }

        public override T QueryInterface<T>()
        {
            // query to get add in interface
            // COM interface for POS2 store demo evaluation
            if (typeof(T).Equals(typeof(IPOS2AddIn)))
            {
                // Lazily created once and then reused, so every IPOS2AddIn request gets the same
                // object tied to this context.
                if (_aiPOS2 == null)
                    _aiPOS2 = new raoPOS2(this);
                // The cast goes through object because T is a type parameter; C# will not convert
                // raoPOS2 to T directly.
                return (T) (object) _aiPOS2;
            }

            // Every other interface gets default(T), which is null for interface and class types.
            return default(T);
        }

        private void OpenCreateItemForm()
        {
            // Installed as POP's create-item delegate in Validate; it opens the item worksheet
            // list as a dialog.
            FormFactory.OpenListDialog(this , typeof(frmICWItemListEdit));
            return ;
        }

        /// <summary>
        /// Returns the shared POP engine. With no admin login pending, it is built once and cached
        /// in pop. While storeAdmInvoked is true, every read builds a fresh engine from
        /// _adminConnectionString and keeps it in popAdm. A malformed connection string makes
        /// SqlConnectionStringBuilder throw ArgumentException here.
        /// </summary>
        public MELDADEX.POP.Global POPModule
        {
            get
            {
                // A normal read rebuilds only while pop is null. In admin mode the flag alone
                // passes this test, so each read rebuilds.
                if (pop == null || storeAdmInvoked)
                {
                    // The cast result is only used for the normal login; admin mode takes its
                    // connection string from Execute instead.
                    var DBContext = Context as IDatabaseContext;
                    string ConnectionString = string.Empty;
                    if (storeAdmInvoked)
                    {
                        ConnectionString = _adminConnectionString;
                    }
                    else
                    {
                        ConnectionString = DBContext.Database.ConnectionString;
                    }
                    // Only data source, initial catalog, user ID and password are copied out of
                    // the parsed string, so no other keyword in it reaches POP.
                    SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder(ConnectionString);
                    // A new POP engine is made on each rebuild, and the static MDIController below
                    // is reset to this manager's controller each time.
                    MELDADEX.POP.Global module = new MELDADEX.POP.Global();
                    // for properly task bar registration purposes
                    MELDADEX.POP.Global.MDIController = Manager.Controller;

                    RmsAppConfig appConfig = new RmsAppConfig();
                    // The connection handed to POP holds the four parsed parts plus a packet size
                    // read from the configuration file.
                    dbConnection dbConnect = new dbConnection
                                                 {
                                                     Database = connection.InitialCatalog,
                                                     Server = connection.DataSource,
                                                     User = connection.UserID,
                                                     Password = connection.Password
                                                 };
                    //To get the packet size from config file
                    rrappConfiguration currentConfig = ConfigurationManagement.Read(null, rrappConfigurationType.OracleAppConfigXML);
                    // Packet size comes from the configuration file, not from the connection
                    // string, so a Packet Size keyword in the string has no effect here.
                    dbConnect.PacketSize = currentConfig.ConnectionString.PacketSize;
                    appConfig.Database = dbConnect;
                    // load utility if there is an admin login
                    if (storeAdmInvoked)
                        module.LoadAppForUtility(appConfig);
                    else
                    {
                        // The normal login passes the signed-in cashier's ID as text. The cast
                        // requires the access manager to be the RMS one; any other type throws
                        // InvalidCastException.
                        ContextAccessManagerRms access = (ContextAccessManagerRms) Context.Access;
                        module.LoadAppForUtility(Convert.ToString(access._Cashier.ID), "", appConfig, true);
                    }
                    // load security and app data for other app that uses POP
                    module.LoadSecurity(Context);

                    // An admin engine is kept apart, so later normal calls get the normal login's engine.
                    if (storeAdmInvoked)
                        popAdm = module;
                    else
                        pop = module;
                }
                // Returns the engine for the current flag. Once a later Execute clears the flag,
                // reads go back to pop, and a normal engine is built if pop is still null.
                return (MELDADEX.POP.Global)(storeAdmInvoked ? popAdm : pop);
            }
        }

        public override ModuleLicense License
        {
            // Looked up on every read in the host application's license collection under the fixed
            // key 100.
            get { return Manager.Context.Application.Licenses[100]; }
        }

        public override void Execute(string key, string param, object filters = null)
        {
            // Recomputed on every call, so a call whose param lacks ST_ADMIN! switches POPModule
            // back to the normal login.
            storeAdmInvoked = param != null && param.Contains("ST_ADMIN!");
            if (storeAdmInvoked)
                _adminConnectionString = param.Substring(param.IndexOf("/CN:") + "/CN:".Length);
            // Keys of any other type, and report keys with an unlisted prefix, pass through
            // without any action.
            switch (ModuleAppHelper.GetKeyType(key))
            {
                case "M":
                    ExecuteMenu(key, param);
                    break;

                case "F":
                    ExecuteForm(key, param);
                    break;

                case "R":
                    // Example: key "R_Std_Sales" gives skey "Std", taken from index 2 up to the
                    // next underscore, and reportKey "Sales". If there is no underscore after
                    // index 2, the length is negative and Substring throws.
                    string skey = key.Substring(2, key.IndexOf('_', 2) - 2);
                    string reportKey = key.Substring(key.IndexOf(skey) + skey.Length + 1);
                    switch (skey)
                    {
                        // Std and Acc both go to the standard report viewer with the same report
                        // key.
                        case "Std":
                            ExecuteStandardReport(reportKey);
                            break;
                        case "Acc":
                            ExecuteStandardReport(reportKey);
                            break;
                        case "POP":
                            ExecutePOPReport(reportKey);
                            break;
                        case "QRP":
                            // The drill-down-with-form callback is set on POP's static FormApp
                            // before the report opens. The QRP report receives the raw param and
                            // the filters, not reportKey.
                            MELDADEX.POP.Global.FormApp.invokeDrillDownWithForm = OpenDrillDownWithForm;
                            MELDADEX.POP.Global.FormApp.OpenQRPReport(Manager.Controller, param, OpenDrillDown, filters);
                            break;
                    }
                    break;
            }
        }

        private void OpenDrillDown(string drillDownName, int id)
        {
            // Matching ignores case, and every name other than cashier is ignored.
            switch (drillDownName.ToLower())
            {
                case "cashier":
                    // Opens the cashier card in read mode for the given ID.
                    Open<frmCashiers>(id);
                    break;
            }
        }

        private void OpenDrillDownWithForm(string drillDownName, object formOpen)
        {
            switch (drillDownName.ToLower())
            {
                case "customer":
                    // Here formOpen must already be a customer card, or the cast throws
                    // InvalidCastException. Its account and cashier events are wired to this
                    // context before it opens modally.
                    frmCustomerCard frm = (frmCustomerCard)formOpen;
                    frm.onOpenAccountInfo += ShowAccountRecord;
                    frm.OpenCashier += showCashierList;
                    frm.ShowDialog();
                    break;
                case "ar_account":
                    // For ar_account, formOpen carries the account ID and is converted to long; a
                    // value Convert cannot turn into a number throws.
                    var accountID = Convert.ToInt64(formOpen);
                    ShowAccountRecord(accountID);
                    break;
            }
        }

        private void Open<T>(int Id) where T: frmBaseCard
        {
            // The card is created through the form factory, loaded in read mode, shown modally
            // over the host window, and disposed once it closes.
            var frm = FormFactory.CreateCard<T>(this);
            frm.OpenRecord(CardFormAction.Read,Id);
            frm.ShowDialog(Manager.Controller.Form);
            frm.Dispose();
        }

        private void ExecutePOPReport(string key)
        {
            // Prints by key through POP's report manager, without the host controller.
            MELDADEX.POP.FormRepMgt.Print(key);
        }
        private void ExecuteStandardReport(string Key)
        {
            MELDADEX.POP.Global.FormApp.ShowReport(Key, null);
        }

        /// <summary>
        /// Static, so it needs no context, but it reads the icon list and broker list of
        /// POP.Global.Report directly.
        /// </summary>
        public static UltraTree GetPOPReports()
        {
            UltraTree tree = new UltraTree();
            tree.ShowRootLines = false;
            tree.ShowLines = false;
            tree.FullRowSelect = true;
            tree.ImageList = POP.Global.Report.Res.IconList;
            //
            UltraTreeNode newNode;
            UltraTreeNode parentNode;
            // Parents are found by key among the nodes already added, so a parent must come
            // earlier in the broker list than its children. An unknown parent, or one listed
            // later, puts the item at the root.
            foreach (MenuTreeItem lv_item in POP.Global.Report.Broker.List())
            {
                parentNode = null;
                if (lv_item.Parent != null)
                {
                    parentNode = tree.GetNodeByKey(lv_item.Parent);
                }

                if (parentNode != null)
                    newNode = parentNode.Nodes.Add(lv_item.Key, lv_item.Title);
                else
                    newNode = tree.Nodes.Add(lv_item.Key, lv_item.Title);

                newNode.Override.NodeAppearance.Image = lv_item.Icon;
                // The first node of a new group gets 5 units of extra space above it.
                if (lv_item.NewGroup)
                    newNode.Override.NodeSpacingBefore = 5;

                // Report entries get hot tracking and DataKey 0, while group nodes keep their
                // DataKey unset.
                if (lv_item.EntryType == MenuTreeItemType.Report)
                {
                    newNode.Override.HotTracking = Infragistics.Win.DefaultableBoolean.True;
                    newNode.DataKey = 0;
                }
                // The enabled state is copied for every item, groups included.
                newNode.Enabled = lv_item.Enabled;
            }
            return tree;
        }

        /// <summary>
        /// Numeric key values are tried first. Any other key is matched by name after dropping its
        /// first two characters, and unknown names do nothing.
        /// </summary>
        private void ExecuteMenu(string key, string param)
        {
            // Reading POPModule first builds the engine for the current login, when needed, before
            // any POP form opens.
            var popObject = POPModule;
            switch (ModuleAppHelper.GetKeyNumber(key))
            {
                case 3010:
                    frmAppRoleEdit.Open(this);
                    break;

                case 3011:
                    // The login role editor receives every login record selected through the
                    // context dictionary.
                    frmLoginRoleEdit.Open(this, Context.Dictionary.Get<loLogin>().Select());
                    break;
                // OBJECT_SECURITY_CASHIER
                case frmLoginCashierListEdit.FORM_ID:
                    FormFactory.OpenListDialog(this, typeof(frmLoginCashierListEdit));
                    break;
                default:
                    {
                        // Example: key "M_FB_OPT" gives "FB_OPT". A key shorter than two
                        // characters throws ArgumentOutOfRangeException.
                        string name = key.Substring(2);
                        switch (name)
                        {
                            case "STORE_CONFIG":
                                // Store configuration opens on its System view and gets
                                // LoadMaskEditor as its mask-editing callback.
                                POP.Global.FormApp.OpenStoreConfiguration(Manager.Controller, LoadMaskEditor, this, EnumDisplayStoreDetails.System);
                                break;
                            case "FB_OPT":
                                // These fashion entries run VB helper commands with an empty
                                // argument. They depend on the helper, which only the host-type
                                // constructor creates.
                                VBApp.Execute(FB_CMD_FashionOption, string.Empty);
                                break;
                            // fashion user field
                            case "FB_UF":
                                VBApp.Execute(FB_CMD_FashionUserFiled, string.Empty);
                                break;
                            case "PROFILES":
                                VBApp.Execute(FB_CMD_FashionProfile, string.Empty);
                                break;
                            case "FB_DIMS":
                                VBApp.Execute(FB_CMD_FashionDimension, string.Empty);
                                break;
                            case "FB_IMP_DIMS":
                                VBApp.Execute(FB_CMD_FashionImport, string.Empty);
                                break;
                            case "FB_EXP_DIMS":
                                VBApp.Execute(FB_CMD_FashionExport, string.Empty);
                                break;
                            case "UOM":
                                POP.Global.FormOnce.ShowSetUOM();
                                break;
                            case "GLACC":
                                POP.Global.FormOnce.ShowSetGL();
                                break;
                            case "ROUNDCFG":
                                POP.Global.FormOnce.ShowRoundingConfig(Manager.Controller);
                                break;
                            default:
                                break;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Callback passed to POP's store and item settings forms; it returns whatever mask code
        /// the mask editor gives back.
        /// </summary>
        string LoadMaskEditor(string maskCode)
        {
            return ICWMaskEditor.Open(maskCode);
        }
        /// <summary>
        /// Dispatches on the numeric part of the key, and every case ends the method, by return or
        /// break. Case labels must be distinct constants, so a new form ID equal to an existing one
        /// fails to compile.
        /// </summary>
        private void ExecuteForm(string key, string param)
        {
            // Reading POPModule builds the engine for the current login, when needed, before any
            // POP form below opens.
            var popObject = POPModule;
            switch (ModuleAppHelper.GetKeyNumber(key))
            {
                // Supplier fields come from id 101100004 and item fields from 101100003, and the
                // form stores the same two ids.
                case 101100003:
                    {
                        using (frmCustomFields frm = new frmCustomFields(this))
                        {
                            frm.fieldssupplier = boCustomFields.GetCustomFields(101100004);
                            frm.fieldsItem = boCustomFields.GetCustomFieldsItem();
                            rrCustomFieldDat[] fields = boCustomFields.GetCustomFields(101100003);
                            frm.SupplierID = 101100004;
                            frm.ItemID = 101100003;

                            // The dialog is shown only if Open succeeds, and the probe result for
                            // the CUSTOM_FIELDS right is passed into Open. Captions are reloaded
                            // only when the dialog returns OK.
                            if (frm.Open(101100003,
                                         "Custom Fields",
                                         "Custom Fields",
                                         fields,
                                         Context.Access.Probe(ManagerRights.Setup.Miscellaneous.CUSTOM_FIELDS)) &&
                                MDIManager.OpenDialog(Manager.Controller, frm) == DialogResult.OK)
                            {// reload custom field
                                // Reinitialises the caption helper; the using block still disposes
                                // the form on this early return.
                                CustomCaptionHelper.Init(null);
                                return;
                            }
                        }
                        break;
                    }
                case 101113051:
                    {
                        using (frmPrinterSettings frm = new frmPrinterSettings(this))
                        {
                            // The printer dialog is shown only when Open accepts the settings
                            // loaded for id 101113051 together with the probed PRINTER_SETTINGS
                            // right.
                            if (frm.Open(101113051, string.Empty, "Printer Settings",
                                         bomLabelPrinterSetting.GetPrinterSettings(101113051),
                                         Context.Access.Probe(ManagerRights.Setup.Miscellaneous.PRINTER_SETTINGS)))
                            {
                                MDIManager.OpenDialog(Manager.Controller, frm);
                            }
                        }
                        return;
                    }
                case Setup.ItemCustomProperties:
                    {
                        POP.Global.FormApp.OpenItemProperties(Manager.Controller);

                        return;
                    }
                case Wizard.NewItemWksh:
                    {
                        // List forms open through the factory, each keyed by its own FORM_ID.
                        FormFactory.OpenList(this, typeof (frmICWItemListEdit),
                                             frmICWItemListEdit.FORM_ID);
                        return;
                    }
                case Wizard.ItemMatrices:
                    {
                        FormFactory.OpenList(this, typeof (frmItemMatrixList), frmItemMatrixList.FORM_ID);
                        return;
                    }
                case frmHQItemLinkWksh.FORM_ID:
                    {
                        FormFactory.OpenList(this, typeof (frmHQItemLinkWksh), frmHQItemLinkWksh.FORM_ID);
                        return;
                    }
                case 101113101:
                    {
                        using (frmEmailSettings frm = new frmEmailSettings())
                        {
                            // Settings are loaded before the dialog shows. OK only shows a message
                            // that the manager must restart for the changes to apply.
                            frm.Load();
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                MELDADEX.APP.Forms.Dialog.Message(AppResource.MSG_RESTART_MANAGER_TO_EFFECTIVE_CHANGES);
                            }
                        }
                        break;
                    }
                case frmCommunication.FORM_ID:
                    {
                        using (frmCommunication frm = new frmCommunication(this))
                        {
                            // The communication form opens only when its Open returns true, and
                            // the using block disposes it afterwards.
                            if (frm.Open())
                            {
                                MDIManager.OpenDialog(Manager.Controller, frm);
                            }
                        }
                        break;
                    }
                case frmPOS2009AddIn.FORM_ID:
                    {
                        using (frmPOS2009AddIn frm = new frmPOS2009AddIn(this))
                        {
                            // Same pattern as the communication form: the dialog opens only when
                            // Open returns true.
                            if (frm.Open())
                            {
                                MDIManager.OpenDialog(Manager.Controller, frm);
                            }
                        }
                        break;
                    }
                case Database.AccountTypes:
                    {
                        FormFactory.OpenList(this, typeof (frmAccountTypeList), frmAccountTypeList.FORM_ID);
                        return;
                    }
                case Database.Schedules:
                    {
                        FormFactory.OpenList(this, typeof(frmScheduleList), frmScheduleList.FORM_ID);
                        return;
                    }
                case Database.Item:
                    {
                        // The signed-in cashier's ID is written to the shared RMS session before
                        // the item form opens, and it is also passed to the form.
                        var access = (ContextAccessManagerRms)Context.Access;
                        var cashier = access._Cashier.ID;
                        GlobalRMS.DbRms.Session.UserID = access._Cashier.ID;
                        POP.Global.FormApp.OpenRMSItem(Manager.Controller, cashier);
                        return;
                    }
                case Database.ItemWizard:
                    {
                        POP.Global.FormApp.OpenItemWizard(Manager.Controller);
                        return;
                    }
                case Wizard.LabelWizard:
                    {
                        MELDADEX.POP.FormData.DrillDownHelper.OpenPrintLabelWizard(null, null);
                        return;
                    }
                case Wizard.InventoryWizard:
                    {
                        try
                        {
                            // The four connection parts are passed as strings to the COM utility's
                            // wizard, which is found by ProgID and called late-bound.
                            SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder((Context as IDatabaseContext).Database.ConnectionString);
                            // GetTypeFromProgID returns null when the ProgID is not registered,
                            // and CreateInstance then throws. Every exception, whatever its cause,
                            // ends in the same admin-privileges message.
                            Type utilitiesType = Type.GetTypeFromProgID("MELDADEXUtilities.clsFunctions");
                            object utilities = Activator.CreateInstance(utilitiesType);
                            utilitiesType.InvokeMember("ShowItemModificationWizard", BindingFlags.InvokeMethod, null, utilities,
                                                       new object[] { connection.DataSource, connection.InitialCatalog, connection.UserID, connection.Password });
                        }
                        catch
                        {
                            Dialog.HandleError(AppResource.VAL_RUN_APP_WITH_ADMIN_PREVILEGES);
                        }
                        break;
                    }
                case Utilities.LabelDesigner:
                    {
                        POP.Global.FormApp.OpenLabelDesigner();
                        return;
                    }
                case Wizard.AdvItemUpdateWizard:
                    {
                        // The session user is set to the signed-in cashier before the advanced
                        // update wizard opens.
                        GlobalRMS.DbRms.Session.UserID = ((ContextAccessManagerRms)Context.Access)._Cashier.ID;
                        POP.Global.FormApp.OpenAdvItemUpdateWizard(Manager.Controller);
                        return;
                    }
                case Database.Department:
                    {
                        POP.Global.FormApp.OpenRMSDepartment(Manager.Controller);
                        return;
                    }
                case Database.Category:
                    {
                        POP.Global.FormApp.OpenRMSCategory(Manager.Controller);
                        return;
                    }
                case Database.Charges:
                    {
                        /*transaction code for Non merchandising items*/
                        POP.Global.FormApp.OpenCharge(Manager.Controller);
                        return;
                    }
                case Database.Order:
                    {
                        // Order settings reuse store configuration, opened on its ItemMask view.
                        POP.Global.FormApp.OpenStoreConfiguration(Manager.Controller, LoadMaskEditor, this,EnumDisplayStoreDetails.ItemMask);
                        return;
                    }
                case Database.Currencies:
                    {
                        FormFactory.OpenList(this, typeof (frmCurrenciesList), frmCurrenciesList.FORM_ID);
                        return;
                    }
                case Database.Cashiers:
                    {
                        FormFactory.OpenList(this, typeof (frmCashiersList), frmCashiersList.FORM_ID);
                        return;
                    }
                case Database.ItemMessage:
                    {
                        POP.Global.FormApp.OpenItemMessage(Manager.Controller);
                        return;
                    }
                case Database.ItemTaxes:
                    {
                        POP.Global.FormApp.OpenItemTax(Manager.Controller);
                        return;
                    }
                case Database.SalesReps:
                    {
                        POP.Global.FormApp.OpenSalesRepresentative(Manager.Controller);
                        return;
                    }
                case Database.SalesTaxes:
                    {
                        POP.Global.FormApp.OpenSalesTax(Manager.Controller);
                        return;
                    }
                case Database.Discounts:
                    {
                        POP.Global.FormApp.OpenQuantityDiscount(Manager.Controller);
                        return;
                    }
                case Database.TenderTypes:
                    {
                        POP.Global.FormApp.OpenTenderTypes(Manager.Controller);
                        return;
                    }
                case Database.Check:
                    {
                        POP.Global.FormApp.OpenChecks(Manager.Controller);
                        return;
                    }
                case Database.CustomPOSButtons:
                    {
                        POP.Global.FormApp.OpenCustomPosButton(Manager.Controller);
                        return;
                    }
                case Database.POSUserRoles:
                    {
                        POP.Global.FormApp.OpenPOSUserRoles(Manager.Controller);
                        return;
                    }
                case Database.PostClosedBatches:
                    {
                            POP.Global.FormApp.OpenPostClosedBatches(Manager.Controller);
                            return;
                    }
                case Database.UpdateBatchInfo:
                    {
                        POP.Global.FormApp.OpenUpdateBatchInfoList(Manager.Controller);
                        return;
                    }
                case Database.Layouts:
                    {
                        POP.Global.FormApp.OpenLayouts(Manager.Controller);
                        return;
                    }
                case Database.Panels:
                    {
                        POP.Global.FormApp.OpenPanels(Manager.Controller);
                        return;
                    }
                case Database.Tares:
                    {
                        POP.Global.FormApp.OpenTares(Manager.Controller);
                        return;
                    }
                case Database.ManagerUserRoles:
                    {
                        POP.Global.FormApp.OpenManagerUserRoles(Manager.Controller);
                        return;
                    }
                case Database.Suppliers:
                    {
                        POP.Global.FormApp.OpenSupplier(Manager.Controller);
                        return;
                    }
                case Database.Shipping:
                    {
                        POP.Global.FormApp.OpenShipVia(Manager.Controller);
                        return;
                    }
                case Database.ShipCarriers:
                    {
                        POP.Global.FormApp.OpenShippingCarrier(Manager.Controller);
                        return;
                    }
                case Database.PayTerm:
                    {
                        POP.Global.FormApp.OpenPayTerm(Manager.Controller);
                        return;
                    }
                case Database.Purchasers:
                    {
                        POP.Global.FormApp.OpenPurchaser(Manager.Controller);
                        return;
                    }
                case Database.SupplierWorksheet:
                    {
                        POP.Global.FormApp.OpenSupplierWksh(Manager.Controller);
                        return;
                    }
                case Database.NetDisplayChannel:
                    {
                        POP.Global.FormApp.OpenNetDisplayChannels(Manager.Controller);
                        return;
                    }
                case Database.ReasonCodes:
                    {
                        POP.Global.FormApp.OpenReasonCode(Manager.Controller);
                        return;
                    }
                // Store configuration opened on its Application view; the menu opens the same form
                // on System and Database.Order opens it on ItemMask.
                case 941000144:
                    {
                        POP.Global.FormApp.OpenStoreConfiguration(Manager.Controller, LoadMaskEditor, this, EnumDisplayStoreDetails.Application);
                        return;
                    }
                case Database.ItemSettings:
                    {
                        // Item settings get the same mask callback and the Application view value.
                        POP.Global.FormApp.OpenItemSettings(Manager.Controller, LoadMaskEditor, this, EnumDisplayStoreDetails.Application);
                        return;
                    }
                case Database.PoleDisplayMessage:
                    {
                        POP.Global.FormApp.OpenPoleDisplay(Manager.Controller);
                        return;
                    }
                case Database.POSProfile:
                    {
                        POP.Global.FormApp.OpenPOSProfile(Manager.Controller);
                        return;
                    }
                case Database.TimeClock:
                    {
                        // Time clock and customer forms receive showCashierList, which returns the
                        // chosen cashier as ID:Number:Name, or null.
                        POP.Global.FormApp.OpenTimeClock(Manager.Controller, showCashierList);
                        return;
                    }
                case Database.PasswordPolicy:
                    {
                        POP.Global.FormApp.OpenPasswordPolicy(Manager.Controller);
                        return;
                    }
                case Database.Registers:
                    {
                        POP.Global.FormApp.OpenRegister(Manager.Controller);
                        return;
                    }
                case Database.POSTaskPad:
                    {
                        POP.Global.FormApp.OpenPOSTaskPad(Manager.Controller);
                        return;
                    }
                // Database.Check and Database.Checks both open the checks form; as switch labels
                // they must hold different values.
                case Database.Checks:
                    {
                        POP.Global.FormApp.OpenChecks(Manager.Controller);
                        return;
                    }
                case Database.ReceiptFormats:
                    {
                        POP.Global.FormApp.OpenReceiptFormats(Manager.Controller);
                        return;
                    }
                case Database.LimitPurchase:
                    {
                        POP.Global.FormApp.OpenPurchaseLimit(Manager.Controller);
                        return;
                    }
                case Database.Customers:
                    {
                        // Customers also get ShowAccountRecord, which hands account IDs to module
                        // 110.
                        POP.Global.FormApp.OpenCustomers(Manager.Controller, ShowAccountRecord, showCashierList);
                        return;
                    }
                case Database.PaymentProfile:
                    {
                        // The payment profile form gets ShowTokenList to show tokens for a profile
                        // ID.
                        POP.Global.FormApp.OpenProfile(Manager.Controller, ShowTokenList);
                        return;
                    }
                case Database.PaymentDeviceProfile:
                    {
                        POP.Global.FormApp.OpenDeviceProfile(Manager.Controller);
                        return;
                    }
                case Database.PaymentFunctionalityProfile:
                    {
                        POP.Global.FormApp.OpenfunctProfile(Manager.Controller);
                        return;
                    }
                // These Inventory entries pass true as the last argument, while the matching
                // History entries below pass false to the same forms.
                case Inventory.TransferIn:
                    {   // new return order
                        POP.Global.FormApp.OpenOrder(this.Manager.Controller, PurchaseOrderType.Return, true );
                        return;
                    }
                case Inventory.TransferOut:
                    {   // new sales order
                        POP.Global.FormApp.OpenOrder(this.Manager.Controller, PurchaseOrderType.SalesOrder, true); 
                        return;
                    }
                case Inventory.PurchaseOrders:
                    {   // new purchase order
                        POP.Global.FormApp.OpenOrder(this.Manager.Controller, PurchaseOrderType.Purchase, true); 
                        return;
                    }
                case Inventory.Invoice:
                    {   // new purchase invoice
                        POP.Global.FormApp.OpenInvoice(this.Manager.Controller , InvoiceType.Purchase, true);
                        return;
                    }
                case Inventory.CreditNote:
                    {   // new return invoice
                        POP.Global.FormApp.OpenInvoice(this.Manager.Controller, InvoiceType.Return, true); 
                        return;
                    }
                case Inventory.InventoryWksh:
                    {   // new inventory worksheet
                        POP.Global.FormApp.OpenInvtWksh(this.Manager.Controller);
                        return;
                    }
                case Inventory.InventoryPurchaseWksh:
                    {   // new requisition worksheet
                        // Both requisition worksheets pass 0 and differ only in order type.
                        POP.Global.FormApp.OpenReqWksh(this.Manager.Controller, 0, PurchaseOrderType.Purchase);
                        return;
                    }
                case Inventory.InventoryTranferInWksh:
                    {   // new requisition worksheet (return)
                        POP.Global.FormApp.OpenReqWksh(this.Manager.Controller, 0, PurchaseOrderType.Return);
                        return;
                    }
                case Inventory.CostAdjustment:
                    {   // new invoice worksheet
                        POP.Global.FormApp.OpenInvWksh(this.Manager.Controller, 0);
                        return;
                    }
                case Inventory.OfflineInventory:
                    {
                        // Offline inventory receives the signed-in cashier's ID.
                        var access = (ContextAccessManagerRms)Context.Access;
                        var cashier = access._Cashier.ID;
                        POP.Global.FormApp.OpenOfflineInv(this.Manager.Controller, cashier );
                        return;
                    }
                case Inventory.PhysicalInventory:
                    {
                        var access = (ContextAccessManagerRms)Context.Access;
                        var cashier = access._Cashier.ID;
                        // View-only access is checked against the physical inventory right, and
                        // the flag is passed as text to the external counting program.
                        bool viewright = access.CheckHasViewOnlyAccess(ManagerRights.InventoryAndPurchase.INV_PHYSICALINVENTORY);
                        // Example: cashier 12 with view-only access gives "12 True". A custom
                        // config that exists adds " -c " and the quoted file name.
                        string args = cashier.ToString() + " " + viewright;
                        if (ConfigurationManagement.loadedWithCustomCommandLineArgs
                            && ConfigurationManagement.ConfigFileExists(ConfigurationManagement.currentConfigFileName))
                        {
                            args += " -c \"" + ConfigurationManagement.currentConfigFileName + "\"";
                        }
                        // Started from the Inventory Count folder under the application base
                        // directory; Process.Start throws if the program is not there.
                        Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Inventory Count\\MELDADEX Physical Inventory.exe"), args);
                        return;
                    }
                case Inventory.Import_Orders:
                    {
                        // The process display opens modally and is disposed as soon as it closes.
                        frmProcessdisplay frm = new frmProcessdisplay();
                        frm.ShowDialog();
                        frm.Dispose();
                        return;
                    }
                case History.Credit_Notes:
                    {
                        POP.Global.FormApp.OpenInvoice(this.Manager.Controller, InvoiceType.Return, false);
                        return;
                    }
                case History.Posted_Invoices:
                    {
                        POP.Global.FormApp.OpenInvoice(this.Manager.Controller, InvoiceType.Purchase, false);
                        return;
                    }
                case History.Posted_Receipts:
                    {
                        POP.Global.FormApp.OpenReceipt(this.Manager.Controller, ReceiptType.Purchase );
                        return;
                    }
                case History.Purch_Orders:
                    {   // new purchase order
                        POP.Global.FormApp.OpenOrder(this.Manager.Controller, PurchaseOrderType.Purchase, false);
                        return;
                    }
                case History.Transfer_Out:
                    {   // new sales order
                        POP.Global.FormApp.OpenOrder(this.Manager.Controller, PurchaseOrderType.SalesOrder, false);
                        return;
                    }
                case History.Trnsfer_In:
                    {   // new return order
                        POP.Global.FormApp.OpenOrder(this.Manager.Controller, PurchaseOrderType.Return, false);
                        return;
                    }

                case Utilities.BackupDb:
                    {
                        POP.Global.FormApp.BackupDatbase();
                        return;
                    }
                case Utilities.ImportUtility:
                    {
                        // The path is relative to the application base directory.
                        string snapin = @"Import Utility\MELDADEX.App.Store.ImportUtility.exe";
                        string args;
                        if (ConfigurationManagement.loadedWithCustomCommandLineArgs
                            && ConfigurationManagement.ConfigFileExists(ConfigurationManagement.currentConfigFileName))
                        {
                            // With a custom config file the utility gets -c and the quoted file
                            // name, otherwise -f StartFromManager, never both. Example: config
                            // file store.cfg gives -c "store.cfg".
                            args = "-c" + " \"" + ConfigurationManagement.currentConfigFileName + "\"";
                            System.Diagnostics.Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, snapin), args);

                        }
                        else
                        {
                            string fParam = "-f" + " " + "StartFromManager";
                            System.Diagnostics.Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, snapin), fParam);
                                                        
                        }
                        return;
                    }
                case Journal.View_Journal:
                    {
                        POP.Global.FormApp.Open_JournalViewer(this.Manager.Controller);
                        return;
                    }
                case Database.CustomerPolicy:
                    {
                        POP.Global.FormApp.OpenCustomerPolicy(this.Manager.Controller);
                        return;
                    }
                // External Forms
                case Setup.RandomWeightEAN13ID:
                     {
                    // The EAN-13 form opens as a dialog and is disposed when the using block ends.
                    using (frmRandomWeightEAN13 frm = new frmRandomWeightEAN13(this))
                    {
                      
                        MDIManager.OpenDialog(Manager.Controller, frm);
                    }

                        return;
                    }
                default:
                    {
                        // Names matched after dropping two characters. Unlisted names reach the
                        // final return and do nothing, and DB_BACKUP runs the same backup as
                        // Utilities.BackupDb.
                        string name = key.Substring(2);
                        switch (name)
                        {
                            case "DB_CREATE":
                                POP.Global.FormApp.OpenCreateDbWizard(Manager.Controller);
                                return;
                            case "DB_BACKUP":
                                POP.Global.FormApp.BackupDatbase();
                                return;
                            case "REIDX":
                                POP.Global.FormApp.Reindex(Manager.Controller);
                                return;
                            case "DB_SETNTN":
                                POP.Global.FormApp.SetNextTransNumber();
                                return;
                            case "DEL_TRANLOGS":
                                POP.Global.FormApp.DeleteTransactions();
                                return;
                            case "DEL_AUDITLOGS":
                                POP.Global.FormApp.DeleteAuditLogs();
                                return;
                            case "DB_NEW_QUERY":
                                POP.Global.FormApp.NewQuery(Manager.Controller);
                                return;
                            case "Resource":
                                POP.Global.FormApp.Resource(Manager.Controller);
                                return;
                        }
                        return;
                    }

            }
        }

        private void ShowAccountRecord(long accountID)
        {
            // Module 110 of the manager is asked to open the account. If the manager has no such
            // module, the request is dropped.
            IModuleContext lv_context = Manager[110];
            if (null != lv_context)
            {
                // The account ID is sent as text in param under the key O:ACC.
                lv_context.Execute("O:ACC", Convert.ToString(accountID));
            }
        }

        public void ShowReceiptList(int TokenID)
        {
        }

        private void ShowTokenList(int profileID)
        {
            // Opens the token lookup in select mode, passing the profile ID as text in the last
            // argument.
            Lookup.TokenList(LookupRule, null, LookupFormAction.Select, null, Convert.ToString(profileID));
        }

        private string showCashierList()
        {
            // Returns null when the lookup yields no cashier. Otherwise, for ID 5, number 101 and
            // name Front, it returns "5:101:Front".
            borCashiersBase selCashier = this.Lookup.CashierList(LookupRule, null);
            if (selCashier != null)
            {
                return string.Format("{0}:{1}:{2}", selCashier.ID, selCashier.Number, selCashier.Name);
            }
            return null;
        }

        #region AddInModuleController

        /// <summary>
        /// Wraps a host controller and forwards its calls, copying event arguments into new objects
        /// on the way.
        /// </summary>
        private class AddInModuleController : IMDIController
        {
            private IMDIController _controller;

            public AddInModuleController(IMDIController controller)
            {
                _controller = controller;
            }

            #region IMDIController Members

            public void ChildStatusChanged(object sender, StatusChangeEventArgs e)
            {
                // The forwarded arguments carry Reason and the three text fields; nothing else
                // from the original arguments is copied.
                _controller.ChildStatusChanged(sender,
                                               new StatusChangeEventArgs(e.Reason)
                                                   { Text = e.Text, Text2 = e.Text2, Text3 = e.Text3});
            }

            public Form Form
            {
                // Form is read from the wrapped controller on every access.
                get { return _controller.Form; }
            }

            public void SendFormMessage(object sender, FormMessageEventArgs e)
            {
                // Only Target is carried into the new message arguments.
                _controller.SendFormMessage(sender,
                                            new FormMessageEventArgs(e.Target));
            }

            #endregion
        }

        #endregion

    }
}
