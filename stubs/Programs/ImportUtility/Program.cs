// Stand-in for the host's import utility program ("Import Utility\MELDADEX.App.Store.ImportUtility.exe"), written for this module.
using System;
using System.Windows.Forms;

namespace MELDADEX.Stub.ImportUtility
{
    internal static class Program
    {
        /// <summary>Shows the arguments it was started with: "-c config" or "-f StartFromManager".</summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.Run(new MELDADEX.Stub.Programs.ArgumentsWindow("MELDADEX Import Utility", args));
        }
    }
}
