/*
 * Registers an application-level module that reports itself disabled and adds no menu or main-menu
 * entries. Its only contribution is the access rules from the application report rule set,
 * gathered through an AccessRuleBuilder.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;

using MELDADEX.APP.Resources;
using System.Drawing.Imaging;
namespace MELDADEX.RMS.Forms
{
	public class ModuleAppSystem : ModuleAppMainBase
	{
		private ModuleContext	_module;

		public ModuleAppSystem(ModuleContext module) : base(module)
		{
			_module = module;
		}

		override public int	Number{get{return 99;}}

		override public string Title{get{return "Application";}}

		override public int Order{get{return 40;}}

		/// <summary>
		/// The module reports itself disabled whatever the state.
		/// </summary>
		override public bool Enabled{get{return false;}}

		/*--------------------------------------------------------------------------------*/
		/* Customized menu bar of application                                             */
		/*--------------------------------------------------------------------------------*/
		override public MELDADEX.APP.Forms.rrApplicationItem[] GetMenuItems()
		{
			return null;
		}

		/*--------------------------------------------------------------------------------*/
		/* Customized menu bar of application                                             */
		/*--------------------------------------------------------------------------------*/
		override public rrMainMenuItem[] GetMainMenuItems()
		{
			return null;
		}

        /*--------------------------------------------------------------------------------*/
        /* Customized access rule of application                                          */
        /*--------------------------------------------------------------------------------*/
        public override rrAccessRule[] GetAccessRules()
        {
            // The builder collects rule sets, and Select turns them into the returned array. The
            // application report rules are the only set added.
            AccessRuleBuilder builder = new AccessRuleBuilder();

			builder.Add(arApplicationReport.Build());

			return builder.Select();
        }
	}
}
