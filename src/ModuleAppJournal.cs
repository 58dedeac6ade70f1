/*
 * Publishes the journal module's menu entries to the application shell. A fixed number, title and
 * order identify the module, and GetMenuItems builds its list of forms. Each entry is created
 * through GetApplicationItem with the right it needs. Its Enabled flag is then narrowed further by
 * the access manager's view-only checks. The module defines no access rules of its own, so
 * GetAccessRules returns null.
 */
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Common;
using System.Collections.Generic;
using MELDADEX.APP.Resources;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Used for define all related objects used in this module
    /// </summary>
    public class ModuleAppJournal : ModuleAppMainBase
    {
        private ModuleContext _module;

        public ModuleAppJournal(ModuleContext module)
            : base(module)
        {
            _module = module;
        }

        /*--------------------------------------------------------------------------------*/

        public override int Number { get { return 116; } }

        public override string Title { get { return AppResource.MENU_JOURNAL; } }

        public override int Order { get { return 10; } }

        /*--------------------------------------------------------------------------------*/

        public override rrApplicationItem[] GetMenuItems()
        {
            // Outside the core application the module contributes no menu at all, and callers
            // receive null rather than an empty array.
            if (_module.CoreApplication == false)
            {
                return null;
            }

            List<rrApplicationItem> items = new List<rrApplicationItem>();

            rrApplicationItem view = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Journal.View_Journal), rrAppItemType.Form, AppResource.FRM_VIEW, null, null, Properties.Resources.Batch_List_3_16), new string[] { ManagerRights.Journal.VIEW });
            // Enabled stays true only when the right check allowed it and the user is neither
            // view-only overall nor view-only for this right. For example, a user who holds VIEW
            // but is flagged view-only on it sees the entry disabled.
            view.Enabled = view.Enabled && !base.AccessManager.HasViewOnlyAccess && !base.AccessManager.CheckHasViewOnlyAccess(ManagerRights.Journal.VIEW);
            items.Add(view);

            rrApplicationItem postclosedbatches = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.PostClosedBatches), rrAppItemType.Form, AppResource.MENU_POST_CLOSED_BATCHES, null, null, Properties.Resources.close_legder7_16), new string[] { ManagerRights.Journal.POST_CLOSED_BATCHES });
            postclosedbatches.Enabled = postclosedbatches.Enabled && !base.AccessManager.HasViewOnlyAccess && !base.AccessManager.CheckHasViewOnlyAccess(ManagerRights.Journal.POST_CLOSED_BATCHES);
            items.Add(postclosedbatches);

            rrApplicationItem updateBatchInfo = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Database.UpdateBatchInfo), rrAppItemType.Form, AppResource.LBL_UPDATE_BATCH_INFO, null, null, Properties.Resources.close_legder7_16), new string[] { ManagerRights.Journal.UPDATE_BATCH_INFO });
            updateBatchInfo.Enabled = updateBatchInfo.Enabled && !base.AccessManager.HasViewOnlyAccess && !base.AccessManager.CheckHasViewOnlyAccess(ManagerRights.Journal.UPDATE_BATCH_INFO);
            items.Add(updateBatchInfo);

            // The array returns the entries in the order they were added: view, post closed
            // batches, then update batch info.
            return items.ToArray();
        }

        /*--------------------------------------------------------------------------------*/

        public override rrAccessRule[] GetAccessRules()
        {
            return null;
        }

        /*--------------------------------------------------------------------------------*/

    }
}
