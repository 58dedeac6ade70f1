/*
 * Builds the purchasing and inventory menu for the core application, following the same pattern as
 * the merchandising module. GetMenuItems returns null outside the core application. Otherwise it
 * wraps each form in an rrApplicationItem, passes it with its required ManagerRights tokens
 * through GetApplicationItem, and appends it in a fixed order. Every item is added
 * unconditionally, so the array always has nineteen entries; only their Enabled flags vary. For
 * the worksheets, the cost adjustment and all six history entries, the returned Enabled flag
 * survives only when the user is view-only neither overall nor for that entry's right, and the
 * supplier worksheet also requires a SQLServerLAN database. GetAccessRules returns the
 * arAdminSetup rules through an AccessRuleBuilder.
 */
using System.Collections.Generic;

using MELDADEX.APP.Resources;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.Common;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;

using ManagerRights = MELDADEX.APP.Common.ManagerRights;

namespace MELDADEX.RMS.Forms {
    /// <summary>
    /// Purchasing/inventory administration
    /// </summary>
    public class ModuleAppRMSInventory : ModuleAppMainBase {
        public const string GRP_INV_MGMT = "GINV_MGMT";
        /// <summary>
        /// Context from the constructor; GetMenuItems reads CoreApplication from it and
        /// CreateMenuKey reads the descriptor number.
        /// </summary>
        ModuleContext _module;

        public override int Number
            { get { return 111; } }

        public override string Title 
            { get { return AppResource.MENU_INV_PURCHASING; } }

        public override int Order
            { get { return 30; } }

        public ModuleAppRMSInventory(ModuleContext module)
            : base(module) { _module = module; }

        public override rrApplicationItem[] GetMenuItems() {
            // Null, not an empty array, is the result outside the core application, so callers
            // must test for it before iterating.
            if (!_module.CoreApplication)
                return null;

            // Entries go into the list in the order of the blocks below; that order is what the
            // returned array carries.
            List<rrApplicationItem> items = new List<rrApplicationItem>();

            //
            // Merchandise: Suppliers
            //
            rrApplicationItem appItem = GetApplicationItem(
                new rrApplicationItem( // form 63-10-15
                    ModuleAppHelper.CreateFormKey(Database.Suppliers), rrAppItemType.Standard,
                    AppResource.MERCH_SUPPLIERS, null, null, Forms.Properties.Resources.Suppliers
                ),
                new string[] { ManagerRights.InventoryAndPurchase.MERCH_SUPPLIERS });
            // Suppliers is added with whatever Enabled state GetApplicationItem produced; no
            // view-only or database check is applied here.
            items.Add(appItem);

            //
            // Merchandise: Supplier Worksheet
            //
            appItem = GetApplicationItem(
                new rrApplicationItem( // form 63-10-15
                    ModuleAppHelper.CreateFormKey(Database.SupplierWorksheet), rrAppItemType.Standard,
                    AppResource.MERCH_SUPP_WKSH, null, null, Forms.Properties.Resources.Shipping
                ),
                new string[] { ManagerRights.InventoryAndPurchase.MERCH_SUPP_WKSH });

            // Enabled survives only if it was already true, the database is SQLServerLAN, and the
            // user is view-only neither overall nor for MERCH_SUPP_WKSH. For example, an enabled
            // item on any other database type is switched off. Enabled is tested twice in the
            // condition, which gives the same result as testing it once.
            if ((appItem.Enabled) && (AppSettings.Database.DatabaseType == DatabaseType.SQLServerLAN)
                && (appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.MERCH_SUPP_WKSH)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;
            
              // The supplier worksheet is appended even when disabled, keeping its position in the
              // array fixed.
              items.Add(appItem);

           

            //
            // Purchasing: Purchase Orders
            //
            appItem = GetApplicationItem(
                new rrApplicationItem( // form 95-10-04-3
                    ModuleAppHelper.CreateFormKey(Inventory.PurchaseOrders), rrAppItemType.Standard,
                    AppResource.INV_PURCHASE_ORDERS, null, null, Forms.Properties.Resources.purchase_order,
                    new rrMenuGroup(menuGroupType.Button)
                ),
                new string[] { ManagerRights.InventoryAndPurchase.INV_PURCHASE_ORDERS });
            // Purchase orders carry a Button menu group and are added as returned, without further
            // narrowing.
            items.Add(appItem);

            //
            // Purchasing: Purchase Worksheet            
            //
            appItem = GetApplicationItem(
                new rrApplicationItem( // 63-12
                    ModuleAppHelper.CreateFormKey(Inventory.InventoryPurchaseWksh), rrAppItemType.NonMouseClick,
                    AppResource.INV_WKSH_PURCHASE, null, null, Forms.Properties.Resources.Purchase_worksheet_1),
                new string[] { ManagerRights.InventoryAndPurchase.INV_WKSH_PURCHASE });

            // The purchase worksheet keeps Enabled only when it arrived enabled and neither the
            // global nor the INV_WKSH_PURCHASE view-only check holds; unlike the supplier
            // worksheet, the database type plays no part.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.INV_WKSH_PURCHASE)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // Added regardless of the outcome above, so a disabled worksheet still appears.
            items.Add(appItem);

            //
            // Purchasing: Transfer In            
            //
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Inventory.TransferIn), rrAppItemType.Standard,
                    AppResource.INV_TRANSFER_INS, null, null, RMS.Forms.Properties.Resources.transfer_in),
                    new string[] { ManagerRights.InventoryAndPurchase.INV_TRANSFER_INS }));

            //
            // Purchasing: Transfer Outs
            //
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Inventory.TransferOut), rrAppItemType.Standard,
                    AppResource.INV_TRANSFER_OUTS, null, null, RMS.Forms.Properties.Resources.transfer_out), 
                    new string[] { ManagerRights.InventoryAndPurchase.INV_TRANSFER_OUTS }));


            //
            // Tasks: Inventory Stocktake Worksheet Management
            //
            appItem = GetApplicationItem(
                new rrApplicationItem( // 63-12-25
                    ModuleAppHelper.CreateFormKey(Inventory.InventoryWksh), rrAppItemType.NonMouseClick,
                    AppResource.INV_PURCHASING_TASKS, null, null, Forms.Properties.Resources.Inventory_Wizard_3_16,
                    new rrMenuGroup(menuGroupType.Button)
                ),
                new string[] { ManagerRights.InventoryAndPurchase.INV_WKSH_INVENTORY, ManagerRights.Merchandising.ITEM});
            // The rights array also lists Merchandising.ITEM, but only INV_WKSH_INVENTORY is
            // checked for view-only access. A user who is view-only for ITEM alone therefore keeps
            // whatever Enabled state GetApplicationItem returned.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.INV_WKSH_INVENTORY)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;
            // Appended whether enabled or not.
            items.Add(appItem);

            //
            // Tasks: Transfer Inventory Stocktake Worksheet
            //
            appItem = GetApplicationItem(
                new rrApplicationItem( // 63-12-25
                    ModuleAppHelper.CreateFormKey(Inventory.InventoryTranferInWksh), rrAppItemType.NonMouseClick,
                    AppResource.INV_WKSH_TRIN, null, null, Forms.Properties.Resources.Inventory_Wizard_1_16),
                new string[] { ManagerRights.InventoryAndPurchase.INV_WKSH_TRIN });

            // Same three-part test as the other worksheets, keyed on INV_WKSH_TRIN.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.INV_WKSH_TRIN)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;
            // The transfer-in worksheet always takes a slot in the array.
            items.Add(appItem);


            //
            // Receipt
            //
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Inventory.Invoice), rrAppItemType.Standard, 
                    AppResource.INV_INVOICE, null, null, Forms.Properties.Resources.Receipt_3_16,
                    new rrMenuGroup(menuGroupType.Button)),
                new string[] { ManagerRights.InventoryAndPurchase.INV_INVOICE }));


            //
            // Receipt: Credit Note
            //

            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Inventory.CreditNote), rrAppItemType.Standard,
                    AppResource.INV_CR_NOTE, null, null, Forms.Properties.Resources.Receipt_enquiry_4_16),
                new string[] { ManagerRights.InventoryAndPurchase.INV_CR_NOTE }));

            //
            // Receipt: Cost Adjustment
            //
            appItem = GetApplicationItem(
                new rrApplicationItem( // 63-15
                    ModuleAppHelper.CreateFormKey(Inventory.CostAdjustment), rrAppItemType.NonMouseClick,
                    AppResource.INV_COST_ADJ, null, null, Forms.Properties.Resources.Cost_analysis_1_16),
                new string[] { ManagerRights.InventoryAndPurchase.INV_COST_ADJ });
            // Cost adjustment is narrowed like the worksheets, using INV_COST_ADJ as the right for
            // the per-right view-only check.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.INV_COST_ADJ)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // Added whether or not it is enabled; the invoice and credit note entries before it
            // were added without any such check.
            items.Add(appItem);

            //
            // Inventory Management: Physical Inventory
            //
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Inventory.PhysicalInventory), rrAppItemType.Standard,
                    AppResource.INV_PHYSICALINVENTORY, null, null, Forms.Properties.Resources.Inventory_Wizard_5_16,
                    new rrMenuGroup(menuGroupType.Button)),
                    new string[] { ManagerRights.InventoryAndPurchase.INV_PHYSICALINVENTORY }));


            //
            // Inventory Management: Offline Inventory
            //
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Inventory.OfflineInventory), rrAppItemType.Standard,
                    AppResource.INV_OFFLINEINVENTORY, null, null, Forms.Properties.Resources.Inventory_Management_1_16),
                    new string[] { ManagerRights.InventoryAndPurchase.INV_OFFLINEINVENTORY }));

            //
            // INVENTORY AND PURCHASE HISTORY
            //

            // Purchase Orders
            appItem = GetApplicationItem(
               new rrApplicationItem(
                   ModuleAppHelper.CreateFormKey(History.Purch_Orders), rrAppItemType.Standard,
                   AppResource.INV_PURCHASE_ORDERS, null, null, Forms.Properties.Resources.Inventory_Management_1_16,
                   new rrMenuGroup(menuGroupType.Group, AppResource.ITEMCARD_GRB_HISTORY)),
                   new string[] { ManagerRights.InventoryAndPurchase.History.INV_PURCHASE_ORDERS });

            // The first history entry carries a Group menu group titled with the history caption,
            // and the later history entries use Button groups. It reuses the INV_PURCHASE_ORDERS
            // caption from the purchasing section, but its form key (History.Purch_Orders) and
            // right (History.INV_PURCHASE_ORDERS) are distinct. Renaming one section's right does
            // not affect the other.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.History.INV_PURCHASE_ORDERS)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // Added even when the view-only test disabled it.
            items.Add(appItem);       


            // Transfer outs
            appItem = GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(History.Transfer_Out), rrAppItemType.Standard,
                    AppResource.INV_TRANSFER_OUTS, null, null, Forms.Properties.Resources.transfer_out,
                    new rrMenuGroup(menuGroupType.Button)),
                    new string[] { ManagerRights.InventoryAndPurchase.History.INV_TRANSFER_OUTS });

            // Transfer-out history is disabled for a globally view-only user or one view-only for
            // History.INV_TRANSFER_OUTS, and otherwise keeps its returned state.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.History.INV_TRANSFER_OUTS)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // Always appended, matching the other history entries.
            items.Add(appItem);


            // Transfer ins
            appItem = GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(History.Trnsfer_In), rrAppItemType.Standard,
                    AppResource.INV_TRANSFER_INS, null, null, Forms.Properties.Resources.transfer_in),
                    new string[] { ManagerRights.InventoryAndPurchase.History.INV_TRANSFER_INS });

            // The key is History.Trnsfer_In as spelled, and the view-only check uses
            // History.INV_TRANSFER_INS.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.History.INV_TRANSFER_INS)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // Added regardless of its Enabled outcome.
            items.Add(appItem);
   
            
            // Purchase Reciepts
            appItem = GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(History.Posted_Receipts), rrAppItemType.Standard,
                    AppResource.HIST_POSTED_RCPTS, null, null, Forms.Properties.Resources.Receipt_detail_4_16,
                    new rrMenuGroup(menuGroupType.Button)),
                    new string[] { ManagerRights.InventoryAndPurchase.History.HIST_POSTED_RCPTS });

            // Posted receipts follow the same keep-or-disable rule, keyed on
            // History.HIST_POSTED_RCPTS.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.History.HIST_POSTED_RCPTS)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // Appended unconditionally.
            items.Add(appItem);

            
            // Posted Stocktakes
            appItem = GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(History.Posted_Invoices), rrAppItemType.Standard,
                    AppResource.HIST_POSTED_INVS, null, null, Forms.Properties.Resources.Receipt_Formats,
                    new rrMenuGroup(menuGroupType.Button)),
                    new string[] { ManagerRights.InventoryAndPurchase.History.HIST_POSTED_INVS });

            // The form key is History.Posted_Invoices and the right is History.HIST_POSTED_INVS;
            // the view-only check uses that right.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.History.HIST_POSTED_INVS)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // Added whether enabled or disabled.
            items.Add(appItem);
           
            
            // Posted Credit Notes
            appItem = GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(History.Credit_Notes), rrAppItemType.Standard,
                    AppResource.HIST_POSTED_CRNOTES, null, null, Forms.Properties.Resources.Receipt_enquiry_1_16),
                    new string[] { ManagerRights.InventoryAndPurchase.History.HIST_POSTED_CRNOTES });

            // The last history entry is checked against History.HIST_POSTED_CRNOTES in the same
            // way as the others.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                    ManagerRights.InventoryAndPurchase.History.HIST_POSTED_CRNOTES)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;

            // The nineteenth entry; every block above adds exactly one item, so the count never
            // changes with rights or settings.
            items.Add(appItem);
          
            // Returns all nineteen items in the order they were appended; access rules affect only
            // their Enabled flags, never their presence.
            return items.ToArray();
        }

        /// <summary>
        /// Prefixes the key with this module's descriptor number through
        /// ModuleAppHelper.CreateMenuKey.
        /// </summary>
        string CreateMenuKey(int key) {
            return ModuleAppHelper.CreateMenuKey(_module.Descriptor.Number, key);
        }

        /// <summary>
        /// Determines access rules available in this module application
        /// </summary>
        /// <returns>An array of all rules the module could provide access to, including future release items.</returns>
        public override rrAccessRule[] GetAccessRules() {
            // A new builder per call, filled solely from arAdminSetup.Build(), so both modules in
            // this document return rules from the same source.
            AccessRuleBuilder arb = new AccessRuleBuilder();
            arb.Add(arAdminSetup.Build());
            return arb.Select();
        }
    }
}
