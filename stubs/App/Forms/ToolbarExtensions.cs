// Stand-in for the host framework's toolbar helpers (MELDADEX.APP.Forms.Common), written for this module.
using Infragistics.Win.UltraWinToolbars;

namespace MELDADEX.APP.Forms.Common
{
    public static class ToolbarExtensions
    {
        /// <summary>In RMHC (head office managed) mode the group's tools are disabled: the data is changed at the head office.</summary>
        public static void SetToolbarAccessibilityRMHCMode(this RibbonGroup group, bool rmhcMode)
        {
            foreach (ToolBase tool in group.Tools)
                tool.SharedProps.Enabled = !rmhcMode;
        }
    }
}
