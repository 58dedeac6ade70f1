// Stand-in for the host framework's configuration, logon and session helpers (MELDADEX.APP.Common, .Core.Shared), written for this module.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;

namespace MELDADEX.APP.Common
{
    /// <summary>How much an error message shows.</summary>
    public enum ExceptionMode
    {
        Simple,
        Detail
    }

    /// <summary>How errors are reported.</summary>
    public static class ExceptionHandler
    {
        /// <summary>Detail adds the stack trace to the error messages of Dialog.HandleError.</summary>
        public static ExceptionMode Mode { get; set; }
    }

    /// <summary>Thrown by a save override to cancel the save without an error message.</summary>
    public class CancelException : Exception
    {
        public CancelException() : base("Cancelled")
        {
        }
    }

    /// <summary>Which access a screen asks for.</summary>
    public enum AccessTokenType
    {
        View,
        EDIT
    }

    /// <summary>Logon manager of a session (held by screens that change the logged-on user's data).</summary>
    public interface IContextLogon
    {
    }

    public static class CommonHelper
    {
        /// <summary>True for text of the form name@domain.tld.</summary>
        public static bool isValidEmail(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            return System.Text.RegularExpressions.Regex.IsMatch(text.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }

    public static class Mail
    {
        /// <summary>Opens a new mail to the address in the system's mail program.</summary>
        public static void NewMail(string address)
        {
            try
            {
                System.Diagnostics.Process.Start("mailto:" + address);
            }
            catch (Exception e)
            {
                MELDADEX.APP.Forms.Dialog.HandleError(null, e);
            }
        }
    }

    public enum rrappConfigurationType
    {
        OPERATION,
        OracleAppConfigXML
    }

    /// <summary>The settings file's values.</summary>
    public class rrappConfiguration
    {
        public class GeneralSection
        {
            public ExceptionMode ExceptionMode { get; set; }
        }

        public class PathSection
        {
            public string Reports { get; set; }
        }

        public class ConnectionSection
        {
            public string ConnectionString { get; set; }
            public DatabaseType DatabaseType { get; set; }
            public int PacketSize { get; set; }
        }

        private readonly GeneralSection _general = new GeneralSection();
        private readonly PathSection _path = new PathSection();
        private readonly ConnectionSection _connection = new ConnectionSection();

        public GeneralSection General { get { return _general; } }
        public PathSection Path { get { return _path; } }
        public ConnectionSection ConnectionString { get { return _connection; } }
    }

    /// <summary>Reads and edits the settings file beside the program (or the one named by "-c file" on the command line).
    /// Lines are "Name=Value": ConnectionString, DatabaseType, StoreType, Reports, ExceptionMode, PacketSize.</summary>
    public static class ConfigurationManagement
    {
        public const string DefaultFileName = "MELDADEX.config";

        /// <summary>True when the command line named the settings file ("-c file").</summary>
        public static bool loadedWithCustomCommandLineArgs;

        /// <summary>Full name of the settings file in use.</summary>
        public static string currentConfigFileName;

        static ConfigurationManagement()
        {
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Length - 1; i++)
            {
                if (args[i] == "-c")
                {
                    currentConfigFileName = System.IO.Path.GetFullPath(args[i + 1]);
                    loadedWithCustomCommandLineArgs = true;
                }
            }
            if (currentConfigFileName == null)
                currentConfigFileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName);
        }

        public static bool ConfigFileExists(string fileName)
        {
            return !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
        }

        private static Dictionary<string, string> ReadValues()
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (ConfigFileExists(currentConfigFileName))
            {
                foreach (string line in File.ReadAllLines(currentConfigFileName))
                {
                    int i = line.IndexOf('=');
                    if (i > 0 && !line.TrimStart().StartsWith("#"))
                        values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            return values;
        }

        private static string Value(Dictionary<string, string> values, string name, string fallback)
        {
            string v;
            return values.TryGetValue(name, out v) && v.Length > 0 ? v : fallback;
        }

        /// <summary>Reads the settings file (defaults where it has no value) and sets AppSettings.Database from it.</summary>
        public static rrappConfiguration Read(object owner, rrappConfigurationType type)
        {
            var values = ReadValues();
            var cfg = new rrappConfiguration();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            cfg.ConnectionString.ConnectionString = Value(values, "ConnectionString",
                "Data Source=" + System.IO.Path.Combine(dir, "meldadex.db"));
            DatabaseType dbType;
            cfg.ConnectionString.DatabaseType = Enum.TryParse(Value(values, "DatabaseType", "SQLite"), true, out dbType) ? dbType : DatabaseType.SQLite;
            int packet;
            cfg.ConnectionString.PacketSize = int.TryParse(Value(values, "PacketSize", "8000"), out packet) ? packet : 8000;
            cfg.Path.Reports = Value(values, "Reports", System.IO.Path.Combine(dir, "Reports"));
            ExceptionMode mode;
            cfg.General.ExceptionMode = Enum.TryParse(Value(values, "ExceptionMode", "Simple"), true, out mode) ? mode : ExceptionMode.Simple;

            AppSettings.Database.ConnectionString = cfg.ConnectionString.ConnectionString;
            AppSettings.Database.DatabaseType = cfg.ConnectionString.DatabaseType;
            return cfg;
        }

        /// <summary>The settings file's StoreType (default Stand_Alone).</summary>
        internal static StoreDatabaseType StoreType()
        {
            StoreDatabaseType type;
            return Enum.TryParse(Value(ReadValues(), "StoreType", "Stand_Alone"), true, out type) ? type : StoreDatabaseType.Stand_Alone;
        }

        /// <summary>Lets the user edit the database settings; true when they were saved.</summary>
        public static bool Edit(object owner, rrappConfigurationType type)
        {
            rrappConfiguration cfg = Read(owner, type);
            using (var form = new Form())
            {
                form.Text = "Settings";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(520, 130);
                form.MinimizeBox = form.MaximizeBox = false;
                var lblCs = new Label { Text = "Connection string", Location = new Point(10, 14), AutoSize = true };
                var txtCs = new TextBox { Name = "txtConnectionString", Text = cfg.ConnectionString.ConnectionString, Location = new Point(130, 10), Width = 380 };
                var lblType = new Label { Text = "Database type", Location = new Point(10, 48), AutoSize = true };
                var cmbType = new ComboBox { Name = "cmbDatabaseType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 44), Width = 180 };
                cmbType.Items.AddRange(Array.ConvertAll(Enum.GetNames(typeof(DatabaseType)), n => (object)n));
                cmbType.SelectedItem = cfg.ConnectionString.DatabaseType.ToString();
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(350, 90) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(435, 90) };
                form.Controls.AddRange(new Control[] { lblCs, txtCs, lblType, cmbType, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(owner as IWin32Window) != DialogResult.OK)
                    return false;

                var values = ReadValues();
                values["ConnectionString"] = txtCs.Text.Trim();
                values["DatabaseType"] = Convert.ToString(cmbType.SelectedItem);
                values["Reports"] = cfg.Path.Reports;
                values["ExceptionMode"] = cfg.General.ExceptionMode.ToString();
                var lines = new List<string>();
                foreach (var pair in values)
                    lines.Add(pair.Key + "=" + pair.Value);
                File.WriteAllLines(currentConfigFileName, lines.ToArray());
                Read(owner, type);
                return true;
            }
        }
    }

    /// <summary>Name, version and paths of the running application.</summary>
    public static class ApplicationData
    {
        public static string Name { get { return "MELDADEX Manager"; } }

        public static string Version
        {
            get
            {
                Assembly asm = Assembly.GetEntryAssembly() ?? typeof(ApplicationData).Assembly;
                return asm.GetName().Version.ToString();
            }
        }

        /// <summary>Folder of the report files.</summary>
        public static string ReportPath { get; set; }
    }

    /// <summary>Logon of the user.</summary>
    public static class ApplicationHelper
    {
        /// <summary>Asks user number and password until they match a user of the database (OK: the context's Access is that user),
        /// or the user asks for the settings (Retry) or cancels (Cancel).</summary>
        public static DialogResult Logon(BusinessContext context, string name, string version)
        {
            using (var form = new Form())
            {
                form.Text = name + " " + version;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(340, 130);
                form.MinimizeBox = form.MaximizeBox = false;
                var lblUser = new Label { Text = "User number", Location = new Point(10, 14), AutoSize = true };
                var txtUser = new TextBox { Name = "txtUser", Location = new Point(110, 10), Width = 220 };
                var lblPwd = new Label { Text = "Password", Location = new Point(10, 46), AutoSize = true };
                var txtPwd = new TextBox { Name = "txtPassword", Location = new Point(110, 42), Width = 220, UseSystemPasswordChar = true };
                var ok = new Button { Name = "btnOK", Text = "OK", Location = new Point(95, 92) };
                var settings = new Button { Name = "btnSettings", Text = "Settings...", DialogResult = DialogResult.Retry, Location = new Point(175, 92) };
                var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(255, 92) };
                ok.Click += delegate
                {
                    bool valid;
                    try
                    {
                        valid = context.Logon(txtUser.Text.Trim(), txtPwd.Text);
                    }
                    catch (Exception e)
                    {
                        MELDADEX.APP.Forms.Dialog.HandleError(form, e);
                        return;
                    }
                    if (valid)
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MELDADEX.APP.Forms.Dialog.HandleValidation("Unknown user number or wrong password.");
                        txtPwd.Text = string.Empty;
                        txtPwd.Focus();
                    }
                };
                form.Controls.AddRange(new Control[] { lblUser, txtUser, lblPwd, txtPwd, ok, settings, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog();
            }
        }
    }
}

namespace MELDADEX.APP.Common.rhCommunication
{
    /// <summary>How the mail server checks the sender.</summary>
    public enum SmtpAuthenticationMethod
    {
        NONE,
        LOGIN,
        NTLM
    }

    /// <summary>Option texts of the communication settings.</summary>
    public static class Option
    {
        public static class Text
        {
            /// <summary>The texts of SmtpAuthenticationMethod's members in order, separated by '|' (with a blank first entry when withBlank).</summary>
            public static string SmtpAuthentication(bool withBlank)
            {
                string text = string.Join("|", Enum.GetNames(typeof(SmtpAuthenticationMethod)));
                return withBlank ? "|" + text : text;
            }
        }
    }
}

namespace MELDADEX.APP.Core.Shared.Contracts
{
    /// <summary>Kind of store database.</summary>
    public enum StoreDatabaseType
    {
        Stand_Alone,
        Online,
        Cluster,
        EntityFramework
    }
}

namespace MELDADEX.APP.Core.Shared
{
    using MELDADEX.APP.Core.Shared.Contracts;

    /// <summary>Store configuration of the session.</summary>
    public class StoreConfiguration
    {
        /// <summary>The store type named by the settings file (default Stand_Alone).</summary>
        public StoreDatabaseType StoreType
        {
            get { return MELDADEX.APP.Common.ConfigurationManagement.StoreType(); }
        }
    }

    /// <summary>The session's events about records other parts of the application follow.</summary>
    public class ApplicationSession
    {
        private static readonly StoreConfiguration _configuration = new StoreConfiguration();

        public static StoreConfiguration Configuration { get { return _configuration; } }

        /// <summary>Raised after a cashier was added; the argument is the cashier record.</summary>
        public event Action<object> onCashierAddedAfter;

        /// <summary>Raised after a cashier was edited; the argument is the cashier record.</summary>
        public event Action<object> onCashierEditedAfter;

        public void RaiseEvent_onCashierAddedAfter(object cashier)
        {
            var handler = onCashierAddedAfter;
            if (handler != null)
                handler(cashier);
        }

        public void RaiseEvent_onCashierEditedAfter(object cashier)
        {
            var handler = onCashierEditedAfter;
            if (handler != null)
                handler(cashier);
        }
    }

    /// <summary>
    /// Shared services of the application, by type: the application session, and what the host's engines register (the POP
    /// engine its customer card); null for a type nothing provides.
    /// </summary>
    public class ServiceProvider
    {
        private static readonly ServiceProvider _instance = new ServiceProvider();
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object> { { typeof(ApplicationSession), new ApplicationSession() } };

        public static ServiceProvider Instance { get { return _instance; } }

        public object GetObject(Type type)
        {
            object service;
            return _services.TryGetValue(type, out service) ? service : null;
        }

        /// <summary>Host side: provides service for its type from now on.</summary>
        public void Register(Type type, object service)
        {
            _services[type] = service;
        }
    }
}
