// Stand-in for the host's physical inventory count program ("Inventory Count\MELDADEX Physical Inventory.exe"), written for this module.
using System;
using System.Windows.Forms;

namespace MELDADEX.Stub.PhysicalInventory
{
    internal static class Program
    {
        /// <summary>Shows the arguments it was started with: the cashier, the view-only flag and "-c config" if any.</summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.Run(new MELDADEX.Stub.Programs.ArgumentsWindow("MELDADEX Physical Inventory", args));
        }
    }
}
