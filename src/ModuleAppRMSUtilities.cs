/*
 * Adds a Tools group to the application ribbon, with module number 113, sort order 40, a localized
 * title and a group image. GetMenuItems builds the group's menu entries only when the module
 * context is the core application. It offers backup and label designer entries, and an import
 * utility entry unless the database is a store database. Each entry is disabled for view-only
 * users. GetAccessRules contributes only the administration setup rules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MELDADEX.RMS.Forms.Properties;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Common;
using MELDADEX.RMS.Common;
using MELDADEX.APP.Resources;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;

namespace MELDADEX.RMS.Forms
{
	//===========================================================================
	public class ModuleAppRMSUtilities : ModuleAppMainBase
	{
		public const string GRP_Wizard = "GUTILS";
		//-----------------------------------------------------------------------
		ModuleContext _module;
		//-----------------------------------------------------------------------
		public override int Number { get { return 113; } }
		
		//-----------------------------------------------------------------------
		//	Title
		//-----------------------------------------------------------------------
		public override string Title { get { return AppResource.MENU_TOOLS; } }
		//-----------------------------------------------------------------------
		//	Order
		//-----------------------------------------------------------------------
		public override int Order { get { return 40; } }
		//-----------------------------------------------------------------------
		//	RibbonGroupImage
		//-----------------------------------------------------------------------
		public override Image GroupImage { get { return Resources.Merchandising_4_16; } }
		//=======================================================================
		#region Constructors ---------------------------------------------------
		//-----------------------------------------------------------------------
		public ModuleAppRMSUtilities(ModuleContext module)
			: base(module)
		{
			// Kept so GetMenuItems, AccessOK and CreateMenuKey can read the module context after
			// construction, since the base class receives it only through its constructor.
			_module = module;
		}
		//=======================================================================
		#endregion -------------------------------------------------------------
		//=======================================================================
		#region System_Events --------------------------------------------------
		//-----------------------------------------------------------------------
		public override rrApplicationItem[] GetMenuItems()
		{
			// Returning null rather than an empty array means a non-core application gets no Tools
			// menu entries at all.
			if (!_module.CoreApplication) return null;
			//-------------------------------------------------
			var entries = new List<rrApplicationItem>();
			//-------------------------------------------------
			rrApplicationItem entry;
			//-------------------------------------------------
			entry = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Utilities.BackupDb), rrAppItemType.Menu, AppResource.MENU_BACKUP_DB, null, null, Resources.import_file_1_24, new rrMenuGroup(menuGroupType.ExpensesRibbon)), ManagerRights.Tools.BACKUP_DB);
			// GetApplicationItem may already have disabled the entry from the BACKUP_DB right;
			// this further disables it under global view-only access or view-only access for that
			// right. The entry is still added to the list, so it shows but cannot be used.
			entry.Enabled = entry.Enabled && !AccessManager.HasViewOnlyAccess && !AccessManager.CheckHasViewOnlyAccess(ManagerRights.Tools.BACKUP_DB);
			entries.Add(entry);
			//-------------------------------------------------
			entry = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Utilities.LabelDesigner), rrAppItemType.Menu, AppResource.MERCH_LBL_DESIGNER, null, null, Resources.labels, new rrMenuGroup(menuGroupType.ExpensesRibbon)), ManagerRights.Tools.LABLE_DESIGNER);
			// Uses the same three-way rule as the backup entry, keyed on the label designer right,
			// so a view-only user sees the item disabled.
			entry.Enabled = entry.Enabled && !AccessManager.HasViewOnlyAccess && !AccessManager.CheckHasViewOnlyAccess(ManagerRights.Tools.LABLE_DESIGNER);
			entries.Add(entry);
			//-------------------------------------------------
			if (AppSettings.Database.DatabaseType != DatabaseType.Store)
			{
				// Reached only when the database type is not Store, so a store database gets a
				// two-entry menu and any other type gets three.
				entry = GetApplicationItem(new rrApplicationItem(ModuleAppHelper.CreateFormKey(Utilities.ImportUtility), rrAppItemType.Menu, AppResource.MENU_IMPORT_UTILITY, null, null, Resources.import_file_1_24, new rrMenuGroup(menuGroupType.ExpensesRibbon)), ManagerRights.Tools.IMPORT_UTILITY);
				entry.Enabled = entry.Enabled && !AccessManager.HasViewOnlyAccess && !AccessManager.CheckHasViewOnlyAccess(ManagerRights.Tools.IMPORT_UTILITY);
				entries.Add(entry);
			}
			//-------------------------------------------------
			return entries.ToArray();
		}
		//------------------------------------------------------------------------
		/// <summary>
		/// Check if access is authorized.
		/// Returns true if permission is granted else false.
		/// </summary>
		/// <param name="token">NString</param>
		/// <returns>Boolean</returns>
		bool AccessOK(string token)
		{
			// Passes the token with a fixed code of 111 to the context's access probe and returns
			// its answer unchanged; it does not use this module's Number of 113.
			return _module.Context.Access.Probe(111, token);
		}
		//----------------------------------------------------------------------------
		/// <summary>
		/// Creates a menu key for this module.
		/// </summary>
		/// <param name="key">Int</param>
		/// <returns>NString</returns>
		string CreateMenuKey(int key)
		{
			// The key is built from the descriptor's number rather than the overridden Number
			// property, so the two must agree for keys to match this module.
			return ModuleAppHelper.CreateMenuKey(_module.Descriptor.Number, key);
		}

		//=======================================================================
		//	GetAccessRules ()
		//-----------------------------------------------------------------------
		public override rrAccessRule[] GetAccessRules()
		{
			//-------------------------------------------------
			var builder = new AccessRuleBuilder();
			//-------------------------------------------------
			// Administration
			//-------------------------------------------------
			builder.Add(arAdminSetup.Build());
			//-------------------------------------------------
			return builder.Select();
		}
		//=======================================================================
		#endregion -------------------------------------------------------------
	}
}
