// Stand-in for the host's desktop business context, its access manager and the module's context builder (MELDADEX.RMS.BO), written for this module.
using System;
using System.Collections.Generic;
using System.IO;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>How the host runs the module (given to ModuleBuilder.GetModule).</summary>
    public enum RmsHostTypeEnum
    {
        Default = 0,
        AddIn = 1,
        POS2 = 2,
        POS3 = 3,
        PointOfSale = POS2
    }

    /// <summary>The database of a desktop context, with the scope its SQL runs in.</summary>
    public class DesktopDatabase : DatabaseSetting
    {
        internal DesktopDatabase(RmsScope scope)
        {
            ConnectionString = scope.ConnectionString;
            DatabaseType = DatabaseType.SQLite;
            DefaultScope = scope;
        }

        /// <summary>The scope the data-layer calls (do*) run in.</summary>
        public RmsScope DefaultScope { get; private set; }
    }

    /// <summary>
    /// The business context of the desktop application on one SQLite database. A database file with no tables gets the schema
    /// (Schema.sql beside the module) and one administrator user (number "1", password "admin"); without skipTableCheck an
    /// existing database gets the schema's missing tables.
    /// </summary>
    public class DesktopContext : BusinessContext
    {
        public const string SchemaFileName = "Schema.sql";
        public const string AdminNumber = "1";
        public const string AdminName = "Administrator";
        public const string AdminPassword = "admin";

        private readonly DesktopDatabase _database;

        public DesktopContext(string connectionString, bool skipTableCheck)
            : base(connectionString, DatabaseType.SQLite)
        {
            var scope = new RmsScope(connectionString);
            _database = new DesktopDatabase(scope);
            bool isNew = Convert.ToInt64(scope.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'")) == 0;
            if (isNew)
                scope.RunScript(File.ReadAllText(FindSchema()));
            else if (!skipTableCheck && FindSchemaOrNull() != null)
                scope.RunScript(File.ReadAllText(FindSchemaOrNull()));
            if (isNew)
                CreateFirstData(scope);
            MELDADEX.Store.Core.EntityFramework.MELDADEXStoreEntityFramework.Use(scope);
        }

        /// <summary>The database of this context, with its scope.</summary>
        public new DesktopDatabase Database { get { return _database; } }

        /// <summary>The access manager of the logged-on user (null before logon).</summary>
        public ContextAccessManagerRms _access { get { return Access as ContextAccessManagerRms; } }

        protected override ContextAccessManager CreateAccess(string userNumber, string password)
        {
            var list = _database.DefaultScope.Select<borCashiersEdit>(RecordMap.Of(typeof(borCashiersEdit)).SelectSql + " WHERE A.Number = @p0", userNumber ?? "");
            if (list.Count == 0)
                return null;
            borCashiersEdit cashier = list[0];
            if (cashier.Inactive)
                return null;
            string stored = cashier.StoredPassword ?? "";
            string typed = string.IsNullOrEmpty(password) ? "" : MELDADEX.APP.Core.Cryptographer.Encrypt(password);
            if (stored != typed)
                return null;
            return new ContextAccessManagerRms(cashier);
        }

        /// <summary>Schema.sql in the application's folder, else in the folder of this assembly; null when in neither.</summary>
        private static string FindSchemaOrNull()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SchemaFileName);
            if (File.Exists(path))
                return path;
            path = Path.Combine(Path.GetDirectoryName(typeof(DesktopContext).Assembly.Location), SchemaFileName);
            return File.Exists(path) ? path : null;
        }

        private static string FindSchema()
        {
            string path = FindSchemaOrNull();
            if (path == null)
                throw new FileNotFoundException("The database schema " + SchemaFileName + " is not beside the module.", SchemaFileName);
            return path;
        }

        private static void CreateFirstData(RmsScope scope)
        {
            scope.Execute("INSERT INTO Store (ID) VALUES (1)");
            scope.Execute("INSERT INTO Communication (ID) VALUES (1)");
            scope.Execute("INSERT INTO POSAddIn (ID) VALUES (1)");
            var admin = new PrivilegeSet(0);
            foreach (var p in PrivilegeSet.Names)
                admin[p] = true;
            scope.Execute("INSERT INTO Cashier (ID, Number, Name, Password, Privileges, LastUpdated, PasswordChangedDate) VALUES (1, @p0, @p1, @p2, @p3, @p4, @p4)",
                AdminNumber, AdminName, MELDADEX.APP.Core.Cryptographer.Encrypt(AdminPassword), admin.Privileges, DateTime.Now);
        }
    }

    /// <summary>Rights of the logged-on cashier: an administrator has every right, a manager every right but view-only ones never apply,
    /// any other cashier may only view.</summary>
    public class ContextAccessManagerRms : ContextAccessManager
    {
        public ContextAccessManagerRms(borCashiersEdit cashier)
        {
            if (cashier == null)
                throw new ArgumentNullException("cashier");
            _Cashier = cashier;
        }

        /// <summary>The logged-on cashier.</summary>
        public borCashiersEdit _Cashier { get; private set; }

        public override bool IsAdmin
        {
            get { return _Cashier.PrivilegesOptions.Administrator_Rights; }
        }

        protected override bool HasRight(string right)
        {
            return _Cashier.PrivilegesOptions.Manager_Rights;
        }

        protected override bool IsViewOnly(string right)
        {
            return !_Cashier.PrivilegesOptions.Manager_Rights;
        }

        public override bool HasViewOnlyAccess
        {
            get { return !IsAdmin && !_Cashier.PrivilegesOptions.Manager_Rights; }
        }
    }

    /// <summary>Describes the module and prepares a context for it.</summary>
    public class ContextBuilder
    {
        public const int ModuleNumber = 100;
        public const string ModuleTitle = "RMS";

        public static ModuleDescriptor GetDescriptor()
        {
            return new ModuleDescriptor(ModuleNumber, ModuleTitle);
        }

        /// <summary>Loads what the module keeps in the context: the custom POS buttons, in the order of their IDs.</summary>
        public void BuildModule(IBusinessContext context)
        {
            var scope = RmsData.ScopeOf(context);
            context.Storage.Put<PosCustomButton>(scope.Select<PosCustomButton>(RecordMap.Of(typeof(PosCustomButton)).SelectSql + " ORDER BY A.ID"));
        }
    }

    /// <summary>A custom POS button; the POS add-in reads its command.</summary>
    [DbTable("PosCustomButton")]
    public class PosCustomButton : RmsRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string Caption { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Command { get { return Get<string>(); } set { Set(value); } }

        public override string ToString()
        {
            return Command;
        }
    }

    /// <summary>Finds the database of a business context.</summary>
    public static class RmsData
    {
        public static RmsScope ScopeOf(IBusinessContext context)
        {
            var desktop = context as DesktopContext;
            if (desktop != null)
                return desktop.Database.DefaultScope;
            var db = context as IDatabaseContext;
            if (db == null || db.Database == null)
                throw new InvalidOperationException("The business context has no database.");
            return new RmsScope(db.Database.ConnectionString);
        }
    }
}
