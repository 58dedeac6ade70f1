/*
 * Serves as the base for this module's contexts. It records how the module is hosted and gives
 * default extension answers: no hooks required and no custom buttons, both of which subclasses can
 * override.
 */
using MELDADEX.APP.Common;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;

using System.Windows.Forms;

using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.APP.Forms.Common;
namespace MELDADEX.RMS.Forms
{
    public abstract class ModuleContextRMS : ModuleContextBase, IModuleExtensionRMS2
    {
        private RmsHostTypeEnum _hosttype;

        public ModuleContextRMS(IModuleManager manager, RmsHostTypeEnum hosttype)
            : base(manager)
        {
            _hosttype = hosttype;
            // AddinMode is static, so the most recently constructed context sets it for the whole
            // process. NetGW.GetData reads this flag.
            VBAppHelper.AddinMode = hosttype == RmsHostTypeEnum.AddIn;
        }

        /*********************************************************************************************************/

        public RmsHostTypeEnum HostType
        {
            get { return _hosttype; }
        }

        /*********************************************************************************************************/

        public virtual bool HookRequired(RmsHookTypeEnum hook)
        {
            // Subclasses override this to request particular hooks.
            return false;
        }

        /*********************************************************************************************************/

        public virtual RmsCustomButton[] DefinedButtons()
        {
            return null;
        }
    }
}
