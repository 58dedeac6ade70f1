// Stand-in for the host's POP engine one-off setting screens (MELDADEX.POP.Global.FormOnce), written for this module.
using MELDADEX.APP.Forms;
using MELDADEX.POP.FormMngApp;

namespace MELDADEX.POP
{
    public partial class Global
    {
        /// <summary>The engine's one-off setting screens; each opens a plain window titled with the screen.</summary>
        public static class FormOnce
        {
            public static void ShowSetUOM()
            {
                new PopScreen("ShowSetUOM").ShowOwned(null);
            }

            public static void ShowSetGL()
            {
                new PopScreen("ShowSetGL").ShowOwned(null);
            }

            public static void ShowRoundingConfig(IMDIController controller)
            {
                var screen = new PopScreen("ShowRoundingConfig");
                screen.AddArgument("controller", controller);
                screen.ShowOwned(controller);
            }
        }
    }
}
