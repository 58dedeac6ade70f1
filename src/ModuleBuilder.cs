/*
 * Serves as the entry point the host uses to create this module and its business context.
 * GetModule wraps the manager in a ModuleContext, optionally with a host type parsed by
 * TextToHostType. With command-line arguments, GetContext builds a DesktopContext straight from
 * them. With none, it runs an interactive loop that reads the operation configuration, opens a
 * context from the shared connection string and shows the logon dialog until the user logs on or
 * gives up.
 */
using System;
using System.Windows.Forms;

using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Common;
using MELDADEX.APP.Admin.Core;
using MELDADEX.RMS.BO;

using System.Data.SqlClient;

namespace MELDADEX.RMS.Forms
{
    public class ModuleBuilder : IModuleBuilderCore, IModuleBuilder
    {
        /************************************************************************************/

        public ModuleDescriptor Descriptor
        {
            get { return ContextBuilder.GetDescriptor(); }
        }

        /************************************************************************************/

        public string Title
        {
            get { return "RMS"; }
        }

        /************************************************************************************/

        public ModuleContextBase GetModule(IModuleManager manager)
        {
            return new ModuleContext(manager);
        }

        /************************************************************************************/

        public ModuleContextBase GetModule(IModuleManager manager, string param)
        {
            // The text parameter only chooses the host type, so an unrecognised value still yields
            // a module, in default mode.
            return new ModuleContext(manager, TextToHostType(param));
        }

        /************************************************************************************/

        public static RmsHostTypeEnum TextToHostType(string param)
        {
            // Matching is exact and case-sensitive: "POS2" gives POS2, while "pos2", null or an
            // empty string all fall to Default.
            switch (param)
            {
                case "ADDIN":
                    return RmsHostTypeEnum.AddIn;
                case "POS2":
                    return RmsHostTypeEnum.POS2;
                case "POS3":
                    return RmsHostTypeEnum.POS3;
                default:
                    return RmsHostTypeEnum.Default;
            }
        }

        /************************************************************************************/

        private IBusinessContext GetContext(string connectionString, bool skipTableCheck)
        {
            return new DesktopContext(connectionString, skipTableCheck);
        }

        /************************************************************************************/

        public IBusinessContext GetContext(string[] args)
        {
            // With arguments, args[0] is the connection string and args[1], when present, is read as
            // a number, then as a flag: "0" gives false, any other number gives true and skips the
            // table check. Without args[1] the table check runs.
            if (args != null && args.Length > 0)
            {
                return GetContext(args[0], args.Length > 1 && Convert.ToBoolean(Convert.ToInt16(args[1])));
            }
            else
            {
                DesktopContext context = null;

                // Each pass re-reads the configuration and applies its exception mode and report
                // path before a new context is built. That way, edits saved after a Retry take
                // effect on the next pass.
                do
                {
                    // 20140203 - 3.41 allow re-config
                    rrappConfiguration configuration = ConfigurationManagement.Read(null, rrappConfigurationType.OPERATION);
                    MELDADEX.APP.Common.ExceptionHandler.Mode = configuration.General.ExceptionMode;  // 20140721 - 3.41 - more detail in exception mode
                    ApplicationData.ReportPath = configuration.Path.Reports;

                    // The second argument, false, means the table check is not skipped on this
                    // path.
                    context = new RMS.BO.DesktopContext(MELDADEX.APP.Core.Shared.AppSettings.Database.ConnectionString, false);

                    DialogResult result = ApplicationHelper.Logon(context, ApplicationData.Name, ApplicationData.Version);

                    // OK leaves context set and ends the loop. Retry opens the configuration
                    // editor. Any other result, such as Cancel, returns null.
                    if (result != DialogResult.OK)
                    {
                        if (result == DialogResult.Retry)
                        {
                            // 20140203 - 3.41 allow re-config
                            if (ConfigurationManagement.Edit(null, rrappConfigurationType.OPERATION) == true)
                            {
                                // Clearing context after a saved edit is what makes the loop run
                                // again.
                                context = null;
                            }
                            else
                            {
                                // Abandoning the configuration editor ends the logon with no
                                // context.
                                return null;
                            }

                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                while (context == null);

                return context;
            }
        }

        /************************************************************************************/

    }
}
