// Stand-in for the host's POP report printing (MELDADEX.POP.FormRepMgt and MELDADEX.POP.FormData), written for this module.
using MELDADEX.APP.Forms;
using MELDADEX.POP.FormMngApp;

namespace MELDADEX.POP
{
    /// <summary>The engine's report printing.</summary>
    public static class FormRepMgt
    {
        /// <summary>Opens the report window for the report key.</summary>
        public static void Print(string report)
        {
            var screen = new PopScreen("FormRepMgt.Print");
            screen.AddArgument("report", report);
            screen.ShowOwned(null);
        }
    }
}

namespace MELDADEX.POP.FormData
{
    /// <summary>The engine's drill-down screens.</summary>
    public static class DrillDownHelper
    {
        /// <summary>Opens the label printing wizard, owned by the given main window or the engine's.</summary>
        public static void OpenPrintLabelWizard(IMDIController controller, object items)
        {
            var screen = new PopScreen("OpenPrintLabelWizard");
            screen.AddArgument("controller", controller);
            screen.AddArgument("items", items);
            screen.ShowOwned(controller);
        }
    }
}
