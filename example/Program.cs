// The start: a short host program that does the host's part (load, logon, menus, execute, lookups) and no more.
using System;
using System.Windows.Forms;
using MELDADEX.APP.Admin.Core;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.Forms;

namespace MELDADEX.Start
{
    /// <summary>
    /// The start: does the host's part. It logs on through the module (settings file and logon dialog), loads the module
    /// with the host type given on the command line, validates it and shows its menus in the host's main window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            IModuleBuilder builder = new ModuleBuilder();
            IBusinessContext context = builder.GetContext(new string[0]);
            if (context == null)
                return;

            var manager = new ModuleManager(context);
            var main = new frmMain(manager);
            // An error that a screen's event handler lets out is shown in the host's error dialog, and the program goes on.
            Application.ThreadException += (s, e) => Dialog.HandleError(main, e.Exception);
            ModuleContextBase module = ((IModuleBuilderCore)builder).GetModule(manager, args.Length > 0 ? args[0] : null);
            manager.Add(builder.Descriptor.Number, module);
            if (!module.Validate())
            {
                MessageBox.Show(Convert.ToString(module.Fault), builder.Title);
                return;
            }
            Application.Run(main);
        }
    }
}
