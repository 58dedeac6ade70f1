// Stand-in for the host framework's business context contracts (MELDADEX.APP.BO, .DB, .Core.Shared), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;

namespace MELDADEX.APP.Core.Shared.Contracts
{
    /// <summary>Kind of database the application runs on.</summary>
    public enum DatabaseType
    {
        SQLite,
        SQLCE,
        SQLServerLAN,
        Server = SQLServerLAN,
        Standalone,
        Store,
        RDB
    }
}

namespace MELDADEX.APP.DB
{
    /// <summary>Connection data of one database (also AppSettings.Database).</summary>
    public class DatabaseSetting
    {
        /// <summary>Contract (host stand-in / business-object stand-in): ADO.NET connection string; for SQLite its Data Source names the file.</summary>
        public string ConnectionString { get; set; }

        /// <summary>Contract (host stand-in / business-object stand-in): kind of database.</summary>
        public DatabaseType DatabaseType { get; set; }
    }

    /// <summary>A context that knows its database.</summary>
    public interface IDatabaseContext
    {
        /// <summary>Contract (host stand-in / business-object stand-in): the database this context works on.</summary>
        DatabaseSetting Database { get; }
    }
}

namespace MELDADEX.APP.BO
{
    /// <summary>Number and title of a module (or of the application).</summary>
    public class ModuleDescriptor
    {
        /// <summary>Contract (host stand-in / business-object stand-in): a descriptor for module number and title.</summary>
        public ModuleDescriptor(int number, string title)
        {
            Number = number;
            Title = title;
        }

        public int Number { get; private set; }
        public string Title { get; private set; }
    }

    /// <summary>Licence record of one module. This stand-in carries no key and never says that a module is licensed.</summary>
    public class ModuleLicense
    {
        public ModuleLicense(int module)
        {
            Module = module;
        }

        public int Module { get; private set; }
    }

    /// <summary>Licence records by module number.</summary>
    public class LicenseList
    {
        private readonly Dictionary<int, ModuleLicense> _items = new Dictionary<int, ModuleLicense>();

        /// <summary>Contract (host stand-in / business-object stand-in): licence record of module n (unlicensed, no key).</summary>
        public ModuleLicense this[int module]
        {
            get
            {
                ModuleLicense lic;
                if (!_items.TryGetValue(module, out lic))
                {
                    lic = new ModuleLicense(module);
                    _items[module] = lic;
                }
                return lic;
            }
        }
    }

    /// <summary>Application-wide data of a context.</summary>
    public class ApplicationInfo
    {
        private readonly LicenseList _licenses = new LicenseList();

        /// <summary>Contract (host stand-in / business-object stand-in): licences by module number.</summary>
        public LicenseList Licenses { get { return _licenses; } }
    }

    /// <summary>Rights of the logged-on user. The business-object stand-in derives its own (ContextAccessManagerRms).</summary>
    public abstract class ContextAccessManager
    {
        /// <summary>Contract (host stand-in / business-object stand-in): true when the logged-on user is an administrator (who has every right).</summary>
        public abstract bool IsAdmin { get; }

        /// <summary>Contract (host stand-in / business-object stand-in): true when a user that is not an administrator holds the right key (ManagerRights.*). Default: no right.</summary>
        protected virtual bool HasRight(string right)
        {
            return false;
        }

        /// <summary>Contract (host stand-in / business-object stand-in): true when the user may only view what the right key covers. Default: not view-only.</summary>
        protected virtual bool IsViewOnly(string right)
        {
            return false;
        }

        /// <summary>Contract (host stand-in / business-object stand-in): true when the user logged on in person (not through another program).</summary>
        public virtual bool IsDirect { get { return true; } }

        /// <summary>Contract (host stand-in / business-object stand-in): true when the user may only view everything. Default: false.</summary>
        public virtual bool HasViewOnlyAccess { get { return false; } }

        /// <summary>Whether the logged-on user holds the right: an administrator holds every right.</summary>
        public bool Probe(string right)
        {
            return IsAdmin || HasRight(right);
        }

        /// <summary>Whether the logged-on user holds the right of the given module.</summary>
        public bool Probe(int module, string token)
        {
            return Probe(token);
        }

        /// <summary>Whether the user may only view what the right covers (never for an administrator).</summary>
        public virtual bool CheckHasViewOnlyAccess(string right)
        {
            return !IsAdmin && IsViewOnly(right);
        }
    }

    /// <summary>Shared lookup objects of a context, one of each type, made on first use.</summary>
    public class ContextDictionary
    {
        private readonly BusinessContext _context;
        private readonly Dictionary<Type, object> _items = new Dictionary<Type, object>();

        internal ContextDictionary(BusinessContext context)
        {
            _context = context;
        }

        /// <summary>Contract (host stand-in / business-object stand-in): the context's one object of type T, created by ObjectFactory.</summary>
        public T Get<T>()
        {
            object o;
            if (!_items.TryGetValue(typeof(T), out o))
            {
                o = ObjectFactory.GetObject(typeof(T), _context);
                _items[typeof(T)] = o;
            }
            return (T)o;
        }
    }

    /// <summary>Lists of settings records kept by a context, by record type.</summary>
    public class ContextStorage
    {
        private readonly Dictionary<Type, object> _items = new Dictionary<Type, object>();

        /// <summary>Contract (host stand-in / business-object stand-in): the records of type T stored by Put (an empty list when none).</summary>
        public IList<T> Get<T>()
        {
            object o;
            if (_items.TryGetValue(typeof(T), out o))
                return (IList<T>)o;
            return new List<T>();
        }

        /// <summary>Contract (host stand-in / business-object stand-in): stores the records of type T.</summary>
        public void Put<T>(IEnumerable<T> records)
        {
            _items[typeof(T)] = new List<T>(records);
        }
    }

    /// <summary>What a module sees of the logged-on session.</summary>
    public interface IBusinessContext
    {
        /// <summary>Contract (host stand-in / business-object stand-in): rights of the logged-on user.</summary>
        ContextAccessManager Access { get; }

        /// <summary>Contract (host stand-in / business-object stand-in): shared lookup objects.</summary>
        ContextDictionary Dictionary { get; }

        /// <summary>Contract (host stand-in / business-object stand-in): stored settings records.</summary>
        ContextStorage Storage { get; }

        /// <summary>Contract (host stand-in / business-object stand-in): the application's descriptor (Number 2 = HQ).</summary>
        ModuleDescriptor Descriptor { get; }

        /// <summary>Contract (host stand-in / business-object stand-in): application data (licences).</summary>
        ApplicationInfo Application { get; }

        /// <summary>Contract (host stand-in / business-object stand-in): a new business object of type T (ObjectFactory).</summary>
        T GetObject<T>();
    }

    /// <summary>Base of the business context; the business-object stand-in's DesktopContext derives from it.</summary>
    public abstract class BusinessContext : IBusinessContext, IDatabaseContext
    {
        private readonly DatabaseSetting _database;
        private readonly ContextDictionary _dictionary;
        private readonly ContextStorage _storage = new ContextStorage();
        private readonly ApplicationInfo _application = new ApplicationInfo();

        /// <summary>Contract (host stand-in / business-object stand-in): a context on the database named by the connection string.</summary>
        protected BusinessContext(string connectionString, DatabaseType databaseType)
        {
            _database = new DatabaseSetting { ConnectionString = connectionString, DatabaseType = databaseType };
            _dictionary = new ContextDictionary(this);
            Current = this;
        }

        /// <summary>Contract (host stand-in / business-object stand-in): the database of this context.</summary>
        public DatabaseSetting Database { get { return _database; } }

        /// <summary>The context created last (the host's settings objects that have no context use its database).</summary>
        internal static BusinessContext Current { get; private set; }

        /// <summary>Contract (host stand-in / business-object stand-in): rights of the logged-on user; null before a logon. Set by Logon or by the derived context.</summary>
        public ContextAccessManager Access { get; protected set; }

        public ContextDictionary Dictionary { get { return _dictionary; } }

        public ContextStorage Storage { get { return _storage; } }

        /// <summary>Contract (host stand-in / business-object stand-in): the application's descriptor. Default: number 1, "Manager".</summary>
        public virtual ModuleDescriptor Descriptor { get { return new ModuleDescriptor(1, "Manager"); } }

        public ApplicationInfo Application { get { return _application; } }

        public T GetObject<T>()
        {
            return ObjectFactory.GetObject<T>(this);
        }

        /// <summary>Contract (host stand-in / business-object stand-in): checks the user number and password (plain text as typed)
        /// against the users table; returns the access manager of that user, or null when they do not match.</summary>
        protected abstract ContextAccessManager CreateAccess(string userNumber, string password);

        /// <summary>Contract (host stand-in / business-object stand-in): logs the user on; true (and Access set) when number and password match.</summary>
        public bool Logon(string userNumber, string password)
        {
            ContextAccessManager access = CreateAccess(userNumber, password);
            if (access == null)
                return false;
            Access = access;
            return true;
        }
    }

    /// <summary>Creates business objects. Convention: every business object has a public constructor taking BusinessContext.</summary>
    public static class ObjectFactory
    {
        /// <summary>Contract (host stand-in / business-object stand-in): new T(context) through its public (BusinessContext) constructor.</summary>
        public static T GetObject<T>(IBusinessContext context)
        {
            return (T)GetObject(typeof(T), context);
        }

        /// <summary>Contract (host stand-in / business-object stand-in): new type(context) through its public (BusinessContext) constructor.</summary>
        public static object GetObject(Type type, IBusinessContext context)
        {
            var ctor = type.GetConstructor(new[] { typeof(BusinessContext) });
            if (ctor == null)
                throw new MissingMethodException(type.FullName + " has no public constructor taking BusinessContext.");
            try
            {
                return ctor.Invoke(new object[] { (BusinessContext)context });
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }
    }

    /// <summary>List contract: a list business object (boCurrenciesList, boCashiersList, ...) that a base list form shows.</summary>
    public interface IBusinessList
    {
        /// <summary>Contract (host stand-in / business-object stand-in): the records (bor* objects, whose public properties are the
        /// columns named by the list form's GetGridLayout) whose text matches search; all records when search is null or empty.</summary>
        IList SelectList(string search);

        /// <summary>Contract (host stand-in / business-object stand-in): deletes the record (one object SelectList returned); true when deleted.</summary>
        bool DeleteRecord(object record);

        /// <summary>Contract (host stand-in / business-object stand-in): the filters the list form applies to the rows of SelectList
        /// (the object keeps one: `public rrListView View { get; } = new rrListView();`).</summary>
        rrListView View { get; }
    }
}

namespace MELDADEX.APP.BO
{
    /// <summary>List contract for lists edited in the grid (frmBaseListEdit): stores the rows.</summary>
    public interface IBusinessListSave
    {
        /// <summary>Contract (host stand-in / business-object stand-in): stores the rows (the objects SelectList returned, as edited in the grid).</summary>
        void SaveList(IList records);
    }
}

namespace MELDADEX.APP.Core.Shared
{
    /// <summary>Settings of the running application.</summary>
    public static class AppSettings
    {
        private static readonly DatabaseSetting _database = new DatabaseSetting { DatabaseType = DatabaseType.SQLite };

        /// <summary>Contract (host stand-in / business-object stand-in): the database named by the settings file (ConfigurationManagement.Read fills it).</summary>
        public static DatabaseSetting Database { get { return _database; } }
    }
}

namespace MELDADEX.APP.Core
{
    /// <summary>Own reversible scheme: the same text always encrypts to the same value, so stored passwords can be compared.</summary>
    public static class Cryptographer
    {
        private const string Key = "MELDADEX.APP.Stub";

        /// <summary>Contract (host stand-in / business-object stand-in): encrypts text (null gives null); deterministic.</summary>
        public static string Encrypt(string text)
        {
            return text == null ? null : Convert.ToBase64String(Mask(System.Text.Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>Contract (business-object stand-in): the text that Encrypt gave this value for (null gives null).</summary>
        public static string Decrypt(string text)
        {
            return text == null ? null : System.Text.Encoding.UTF8.GetString(Mask(Convert.FromBase64String(text)));
        }

        /// <summary>The scheme's own step, which undoes itself: each byte mixed with the key and its place.</summary>
        private static byte[] Mask(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(data[i] ^ Key[i % Key.Length] ^ (i * 7));
            return data;
        }
    }
}
