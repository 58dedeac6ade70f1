// Stand-in for the host's POP engine object (MELDADEX.POP.Global), written for this module.
using System;
using Mono.Data.Sqlite;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.POP.Common;
using MELDADEX.RMSPOP.Common;
using MELDADEX.RMSPOP.Forms;

namespace MELDADEX.POP
{
    /// <summary>
    /// The POP engine as the module builds it: it keeps the database login and the cashier it is loaded with,
    /// the security context, and gives the store's settings (POPSession.Store) read from that database.
    /// Its screens are opened through the static FormApp, FormOnce and Report members.
    /// </summary>
    public partial class Global
    {
        private readonly PopSession _session;

        public Global()
        {
            _session = new PopSession(this);
        }

        /// <summary>Main window that owns the engine's screens when a screen is opened without one.</summary>
        public static IMDIController MDIController { get; set; }

        /// <summary>The engine loaded last; its login and cashier are listed on every screen.</summary>
        internal static Global Current { get; private set; }

        /// <summary>Database login the engine was loaded with.</summary>
        internal dbConnection Login { get; private set; }

        /// <summary>Cashier the engine was loaded for; null when loaded for a utility without one (store admin).</summary>
        internal string CashierId { get; private set; }

        /// <summary>Security context given by LoadSecurity.</summary>
        internal IBusinessContext Security { get; private set; }

        /// <summary>The engine's session: the store's settings.</summary>
        public PopSession POPSession
        {
            get { return _session; }
        }

        /// <summary>Loads the engine with a database login and no cashier (store-admin path).</summary>
        public void LoadAppForUtility(RmsAppConfig config)
        {
            Load(null, config);
        }

        /// <summary>Loads the engine with a database login for the given cashier.</summary>
        public void LoadAppForUtility(string cashierId, string password, RmsAppConfig config, bool utilityMode)
        {
            Load(cashierId, config);
        }

        /// <summary>Keeps the logged-on context, whose rights and database the engine works with.</summary>
        public void LoadSecurity(IBusinessContext context)
        {
            Security = context;
        }

        /// <summary>
        /// An open connection to the engine's database: the SQLite file named by the login it was loaded with
        /// (its server), or else the database of the security context.
        /// </summary>
        internal SqliteConnection OpenDatabase()
        {
            string connectionString;
            var database = Security as IDatabaseContext;
            if (Login != null && !string.IsNullOrEmpty(Login.Server))
                connectionString = new SqliteConnectionStringBuilder { DataSource = Login.Server }.ConnectionString;
            else if (database != null && database.Database != null && !string.IsNullOrEmpty(database.Database.ConnectionString))
                connectionString = database.Database.ConnectionString;
            else
                throw new InvalidOperationException("The POP engine has no database: load it with LoadAppForUtility first.");
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>Keeps the login and cashier; the loaded engine hands the application its customer card dialog.</summary>
        private void Load(string cashierId, RmsAppConfig config)
        {
            Login = config != null ? config.Database : null;
            CashierId = cashierId;
            Current = this;
            ServiceProvider.Instance.Register(typeof(Action<string, char, int>), new Action<string, char, int>(OpenCustomerCard));
        }

        /// <summary>The engine's customer card as a dialog, for a form key, a mode ('A' add, 'E' edit, 'C' copy, 'D' delete) and a customer ID.</summary>
        private static void OpenCustomerCard(string formKey, char mode, int customerId)
        {
            using (var card = new frmCustomerCard(Convert.ToString(customerId)))
            {
                card.AddArgument("form key", formKey);
                card.AddArgument("mode", mode);
                card.ShowDialog();
            }
        }
    }
}
