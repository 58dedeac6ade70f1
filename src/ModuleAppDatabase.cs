/*
 * Builds the merchandising menu for the core application. GetMenuItems returns null when the
 * module context is not the core application. Otherwise it wraps each form or wizard in an
 * rrApplicationItem, passes it with its required ManagerRights tokens through GetApplicationItem,
 * and collects the results in a fixed order. For the advanced item update and label wizards, the
 * Enabled flag that comes back is narrowed further by the database type and by AccessManager
 * view-only checks. The inventory wizard is left out entirely when its conditions fail.
 * GetAccessRules returns the rules from arAdminSetup through an AccessRuleBuilder, and the _module
 * field set by the constructor feeds both GetMenuItems and CreateMenuKey.
 */
using System.Collections.Generic;

using MELDADEX.APP.Resources;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.Common;

using ManagerRights = MELDADEX.APP.Common.ManagerRights;

namespace MELDADEX.RMS.Forms {
    /// <summary>
    /// Merchandising administration
    /// </summary>
    public class ModuleAppDatabase : ModuleAppMainBase {
        public const string GRP_Database = "GDATABASE";
        /// <summary>
        /// Context handed to the constructor; GetMenuItems reads its CoreApplication flag and
        /// CreateMenuKey reads its descriptor number.
        /// </summary>
        ModuleContext _module;

        public override int Number
            { get { return 100; } }

        public override string Title
            { get { return AppResource.MENU_MERCHANDISING; } }

        /// <summary>
        /// ModuleAppRMSInventory returns 30 for the same property.
        /// </summary>
        public override int Order 
            { get { return 20; } }

        public ModuleAppDatabase(ModuleContext module)
            : base(module) { _module = module; }

        public override rrApplicationItem[] GetMenuItems() {
            // Outside the core application the result is null, not an empty array, so callers have
            // to handle null.
            if (!_module.CoreApplication)
                return null;

            // Items are appended in the order of the blocks below, and ToArray keeps that order,
            // so moving a block moves its entry in the returned array.
            List<rrApplicationItem> items = new List<rrApplicationItem>();

            // Merchandising: Item Selector
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Database.Item), rrAppItemType.Standard,
                    AppResource.MERCH_ITEM, null, null, RMS.Forms.Properties.Resources.item),
                new string[] { ManagerRights.Merchandising.ITEM }));

            // Merchandising: Item Messages
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Database.ItemMessage), rrAppItemType.Standard,
                    AppResource.MERCH_ITEM_MSGS, null, null, Forms.Properties.Resources.Item_messages),
                new string[] { ManagerRights.Merchandising.ITEM_MESSAGES}));

            // Merchandising: Item Matrices
            items.Add(GetApplicationItem(
                new rrApplicationItem( // 20-12-03
                    ModuleAppHelper.CreateFormKey(Wizard.ItemMatrices), rrAppItemType.NonMouseClick,
                    AppResource.MERCH_ITEM_MATRICES, null, null, RMS.Forms.Properties.Resources.item),
                new string[] { ManagerRights.Merchandising.ITEM_MATRICES}));

            // Merchandising: Departments
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Database.Department), rrAppItemType.Standard,
                    AppResource.MERCH_DEPT, null, null, Forms.Properties.Resources.login, 
                    new rrMenuGroup(menuGroupType.Button)),
                new string[] { ManagerRights.Merchandising.MERCH_DEPT }));

            // Merchandising: Categories
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Database.Category), rrAppItemType.Standard, 
                    AppResource.MERCH_CATEGORY, null, null, Forms.Properties.Resources.Category),
                new string[] { ManagerRights.Merchandising.MERCH_CATEGORY}));

            // Merchandising: Discounts
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Database.Discounts), rrAppItemType.Standard,
                    AppResource.MERCH_DISCOUNTS, null, null, Forms.Properties.Resources.Discounts, 
                    new rrMenuGroup(menuGroupType.Button)),
                    new string[] { ManagerRights.Merchandising.MERCH_DISCOUNTS }));

            // Merchandising: Schedules
            items.Add(GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Database.Schedules), rrAppItemType.Standard, 
                    AppResource.MERCH_SCHEDULES, null, null, Forms.Properties.Resources.Schedules),
                new string[] { ManagerRights.Merchandising.MERCH_SCHEDULES }));

            // Merchandising: Advanced Item Update Wizard
            rrApplicationItem appItem = GetApplicationItem(
                new rrApplicationItem( // 94-10-07-1
                    ModuleAppHelper.CreateFormKey(Wizard.AdvItemUpdateWizard), rrAppItemType.NonMouseClick,
                    AppResource.MERCH_ADV_ITEM_UPDATE_WIZARD, null, null, null, new rrMenuGroup(menuGroupType.Group, AppResource.MNU_GRP_WIZ)
                ),
                new string[] {ManagerRights.Merchandising.MERCH_ADV_ITEM_UPDATE_WIZARD, ManagerRights.Merchandising.ITEM});
            // The wizard stays enabled only if GetApplicationItem returned it enabled, the
            // database is SQLServerLAN, and the user is view-only neither overall nor for
            // MERCH_ADV_ITEM_UPDATE_WIZARD. Any other combination forces Enabled to false. For
            // example, an enabled item on a Standalone database ends up disabled even with full
            // rights. The ITEM right passed to GetApplicationItem is not part of the view-only
            // check.
            if ((appItem.Enabled)
                && (AppSettings.Database.DatabaseType == DatabaseType.SQLServerLAN)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                ManagerRights.Merchandising.MERCH_ADV_ITEM_UPDATE_WIZARD)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;
            // The wizard is added whether or not it ended up enabled, so it always occupies a slot
            // in the array.
            items.Add(appItem);

            // Merchandising: Label Wizard
            appItem = GetApplicationItem(
                new rrApplicationItem(
                    ModuleAppHelper.CreateFormKey(Wizard.LabelWizard), rrAppItemType.NonMouseClick,
                    AppResource.MERCH_LBL_WIZARD, null, null, Forms.Properties.Resources.labels,
                    new rrMenuGroup(menuGroupType.Button)),
                new string[] { ManagerRights.Merchandising.MERCH_LBL_WIZARD});
            // Same narrowing as the advanced wizard but without the database-type condition, so
            // the label wizard can remain enabled on any database, Standalone included.
            if ((appItem.Enabled)
                && (!AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                ManagerRights.Merchandising.MERCH_LBL_WIZARD)))
                appItem.Enabled = true;
            else
                appItem.Enabled = false;
            items.Add(appItem);

            // Database only
            if (((AppSettings.Database.DatabaseType != DatabaseType.Standalone) 
                && !AccessManager.HasViewOnlyAccess)
                && (!AccessManager.CheckHasViewOnlyAccess(
                ManagerRights.Merchandising.MERCH_INV_WIZ)))
            {


                // Merchandising: Inventory Wizard
                items.Add(GetApplicationItem(
                    new rrApplicationItem(
                        ModuleAppHelper.CreateFormKey(Wizard.InventoryWizard), rrAppItemType.NonMouseClick,
                        AppResource.MERCH_INV_WIZ, null, null, Forms.Properties.Resources.labels,
                        new rrMenuGroup(menuGroupType.Button)),
                    new string[] { ManagerRights.Merchandising.MERCH_INV_WIZ, ManagerRights.Merchandising.ITEM }
                ));
            }

            // Nine items are always added; the array holds ten when the inventory wizard block ran
            // and nine when it was skipped.
            return items.ToArray();
        }

        /// <summary>
        /// Returns true for any token without examining it.
        /// </summary>
        bool AccessOK(string token) {
            return true;
        }

        /// <summary>
        /// Combines this module's descriptor number with the given key through
        /// ModuleAppHelper.CreateMenuKey, so keys from different modules carry different module
        /// numbers.
        /// </summary>
        string CreateMenuKey(int key) {
            return ModuleAppHelper.CreateMenuKey(_module.Descriptor.Number, key);
        }

        /// <summary>
        /// Determines access rules available in this module application
        /// </summary>
        /// <returns>An array of all rules the module could provide access to, including future release items.</returns>
        public override rrAccessRule[] GetAccessRules() {
            // A fresh builder is created per call, filled only with the rules from
            // arAdminSetup.Build(), and Select turns them into the returned array.
            AccessRuleBuilder arb = new AccessRuleBuilder();
            arb.Add(arAdminSetup.Build());
            return arb.Select();
        }

    }
}
