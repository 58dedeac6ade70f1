// Stand-in for the host framework's own settings objects (MELDADEX.APP.BO, .Core.Shared.Helper, .Core.Shared.Contracts), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;

namespace MELDADEX.APP.BO
{
    /// <summary>A record with a number.</summary>
    public interface IRecord
    {
        /// <summary>Contract (host stand-in / business-object stand-in): the record's ID.</summary>
        int ID { get; }
    }

    /// <summary>SQL on the host's own tables (appended to the module's Schema.sql under "host framework tables").</summary>
    internal static class HostDb
    {
        private static string ConnectionString(BusinessContext context)
        {
            if (context == null)
                context = BusinessContext.Current;
            return context != null ? context.Database.ConnectionString : AppSettings.Database.ConnectionString;
        }

        private static SqliteCommand Command(SqliteConnection con, string sql, object[] args)
        {
            var cmd = con.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        public static DataTable Query(BusinessContext context, string sql, params object[] args)
        {
            using (var con = new SqliteConnection(ConnectionString(context)))
            {
                con.Open();
                using (var cmd = Command(con, sql, args))
                using (var reader = cmd.ExecuteReader())
                {
                    var table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }

        public static int Execute(BusinessContext context, string sql, params object[] args)
        {
            using (var con = new SqliteConnection(ConnectionString(context)))
            {
                con.Open();
                using (var cmd = Command(con, sql, args))
                    return cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>One custom field: its key (Text1, Number1, Date1...) and the caption the user gave it (empty: not used).</summary>
    public class rrCustomFieldDat
    {
        public rrCustomFieldDat(int ownerID, string key, string caption)
        {
            OwnerID = ownerID;
            Key = key;
            Caption = caption ?? string.Empty;
        }

        public int OwnerID { get; private set; }
        public string Key { get; private set; }
        public string Caption { get; set; }
    }

    /// <summary>The custom fields of accounts (101100003), suppliers (101100004) and items.</summary>
    public static class boCustomFields
    {
        /// <summary>Owner number of the items' custom fields.</summary>
        public const int ItemOwnerID = 101100005;

        /// <summary>One field per CustomCaptionStyleCustomer key, with its stored caption.</summary>
        public static rrCustomFieldDat[] GetCustomFields(int ownerID)
        {
            var captions = new Dictionary<string, string>();
            foreach (DataRow row in HostDb.Query(null, "SELECT FieldKey, Caption FROM HostCustomField WHERE OwnerID = @p0", ownerID).Rows)
                captions[Convert.ToString(row["FieldKey"])] = Convert.ToString(row["Caption"]);
            var fields = new List<rrCustomFieldDat>();
            foreach (string key in Enum.GetNames(typeof(MELDADEX.APP.Core.Shared.Helper.CustomCaptionStyleCustomer)))
            {
                string caption;
                captions.TryGetValue(key, out caption);
                fields.Add(new rrCustomFieldDat(ownerID, key, caption));
            }
            return fields.ToArray();
        }

        public static rrCustomFieldDat[] GetCustomFieldsItem()
        {
            return GetCustomFields(ItemOwnerID);
        }

        /// <summary>Stores the captions of the fields.</summary>
        public static void Save(rrCustomFieldDat[] fields)
        {
            if (fields == null)
                return;
            foreach (rrCustomFieldDat field in fields)
                HostDb.Execute(null, "INSERT OR REPLACE INTO HostCustomField (OwnerID, FieldKey, Caption) VALUES (@p0, @p1, @p2)",
                    field.OwnerID, field.Key, field.Caption);
        }
    }

    /// <summary>One label printer setting.</summary>
    public class rrPrinterSettingsDat
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PrinterName { get; set; }
        public double LabelWidth { get; set; }
        public double LabelHeight { get; set; }
    }

    /// <summary>Reads the stored label printer settings.</summary>
    public static class bomLabelPrinterSetting
    {
        /// <summary>Every stored printer setting (the screen's key does not narrow them: one table holds them).</summary>
        public static rrPrinterSettingsDat[] GetPrinterSettings(int formKey)
        {
            var list = new List<rrPrinterSettingsDat>();
            foreach (DataRow row in HostDb.Query(null, "SELECT ID, Name, PrinterName, LabelWidth, LabelHeight FROM HostPrinterSetting ORDER BY ID").Rows)
            {
                list.Add(new rrPrinterSettingsDat
                {
                    ID = Convert.ToInt32(row["ID"]),
                    Name = Convert.ToString(row["Name"]),
                    PrinterName = Convert.ToString(row["PrinterName"]),
                    LabelWidth = Convert.ToDouble(row["LabelWidth"]),
                    LabelHeight = Convert.ToDouble(row["LabelHeight"])
                });
            }
            return list.ToArray();
        }
    }

    /// <summary>The label printer setting a printer-settings screen edits.</summary>
    public class boPrinterSettings
    {
        private readonly BusinessContext _context;
        private rrPrinterSettingsDat[] _fields = new rrPrinterSettingsDat[0];
        private string _name = string.Empty;
        private string _loadedPrinterName = string.Empty;

        public boPrinterSettings(BusinessContext context)
        {
            _context = context;
        }

        /// <summary>Key of the loaded setting.</summary>
        public int ID { get; private set; }

        /// <summary>Printer of the loaded setting.</summary>
        public string PrinterName { get { return _loadedPrinterName; } }

        /// <summary>The printer name to save.</summary>
        public string _PrinterName;

        /// <summary>Takes the settings the screen was given and the setting name.</summary>
        public void Load(string name, rrPrinterSettingsDat[] fields)
        {
            _name = name ?? string.Empty;
            _fields = fields ?? new rrPrinterSettingsDat[0];
        }

        /// <summary>Loads the setting of that key: from the settings given, else from the database (empty when there is none).</summary>
        public void Load(int key)
        {
            ID = key;
            rrPrinterSettingsDat found = Array.Find(_fields, f => f.ID == key);
            if (found == null)
            {
                DataTable t = HostDb.Query(_context, "SELECT PrinterName FROM HostPrinterSetting WHERE ID = @p0", key);
                _loadedPrinterName = t.Rows.Count > 0 ? Convert.ToString(t.Rows[0][0]) : string.Empty;
            }
            else
            {
                _loadedPrinterName = found.PrinterName ?? string.Empty;
            }
            _PrinterName = _loadedPrinterName;
        }

        public bool HasChanges()
        {
            return (_PrinterName ?? string.Empty) != _loadedPrinterName;
        }

        /// <summary>Stores the printer name under the loaded key.</summary>
        public bool Save()
        {
            int n = HostDb.Execute(_context, "UPDATE HostPrinterSetting SET PrinterName = @p1 WHERE ID = @p0", ID, _PrinterName ?? string.Empty);
            if (n == 0)
                HostDb.Execute(_context, "INSERT INTO HostPrinterSetting (ID, Name, PrinterName) VALUES (@p0, @p1, @p2)", ID, _name, _PrinterName ?? string.Empty);
            _loadedPrinterName = _PrinterName ?? string.Empty;
            return true;
        }
    }

    /// <summary>One login (database account) users can be linked to.</summary>
    public class lorLogin
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Indirect { get; set; }
    }

    /// <summary>The logins of the database (table Login of the module's schema).</summary>
    public class loLogin
    {
        private readonly BusinessContext _context;

        public loLogin(BusinessContext context)
        {
            _context = context;
        }

        public lorLogin[] Select()
        {
            var list = new List<lorLogin>();
            foreach (DataRow row in HostDb.Query(_context, "SELECT ID, Code, Name, Indirect FROM Login ORDER BY Code").Rows)
            {
                list.Add(new lorLogin
                {
                    ID = Convert.ToInt32(row["ID"]),
                    Code = Convert.ToString(row["Code"]),
                    Name = Convert.ToString(row["Name"]),
                    Indirect = Convert.ToBoolean(row["Indirect"])
                });
            }
            return list.ToArray();
        }
    }
}

namespace MELDADEX.APP.Core.Shared.Helper
{
    using MELDADEX.APP.BO;

    /// <summary>The customer (account) custom fields.</summary>
    public enum CustomCaptionStyleCustomer
    {
        Text1, Text2, Text3, Text4, Text5,
        Number1, Number2, Number3, Number4, Number5,
        Date1, Date2, Date3, Date4, Date5
    }

    /// <summary>Captions of the account custom fields, as stored by the custom-fields screen.</summary>
    public static class CustomCaptionHelper
    {
        public const int AccountOwnerID = 101100003;

        private static Dictionary<CustomCaptionStyleCustomer, string> _captions;

        /// <summary>Reloads the captions from the database.</summary>
        public static void Init(object context)
        {
            var captions = new Dictionary<CustomCaptionStyleCustomer, string>();
            foreach (rrCustomFieldDat field in boCustomFields.GetCustomFields(AccountOwnerID))
                captions[(CustomCaptionStyleCustomer)Enum.Parse(typeof(CustomCaptionStyleCustomer), field.Key)] = field.Caption;
            _captions = captions;
        }

        /// <summary>Caption of each account custom field (empty: the field is not used).</summary>
        public static IDictionary<CustomCaptionStyleCustomer, string> CustomerCustomCaptions
        {
            get
            {
                if (_captions == null)
                    Init(null);
                return _captions;
            }
        }
    }
}

namespace MELDADEX.APP.Core.Shared.Contracts
{
    /// <summary>Cash drawer of a user.</summary>
    public enum DrawerNumber
    {
        None = 0,
        Drawer1 = 1,
        Drawer2 = 2
    }

    /// <summary>A user's POS privileges; the value is the row of the privilege in the user card's grid (and its bit number).</summary>
    public enum UserPrivilegesEnum
    {
        Allowed_ToViewCostInformation = 0,
        Allowed_ToReviewPrintedJournals = 1,
        Allowed_ToExitPOS = 2,
        Allowed_ToViewSalesGraphs = 3,
        Allowed_ToGenerateXReports = 4,
        Allowed_ToEditTimeClockEntries = 5,
        Allowed_ToViewOthersTimeClockEntries = 6,
        Allowed_ToEnterOpeningAmounts = 7,
        Allowed_ToEnterClosingAmounts = 8,
        Manager_Rights = 9,
        Allowed_ToAccessPricing = 10,
        Allowed_ToChangeTaxStatus = 11,
        Allowed_ToPerformNoSales = 12,
        Allowed_ToPerformDropsAndPayOuts = 13,
        Allowed_ToPutTransactionsOnHold = 14,
        Allowed_ToPerformCloseouts = 15,
        Administrator_Rights = 16,
        Allowed_ToGenerateZAndZZReports = 17,
        Allowed_ToDeleteEntriesFromTransactions = 18,
        AllowedToViewAndEditAllCustomers = 19,
        Allowed_ToPostEmptyTransactions = 20,
        Allowed_ToSellToEmployeesWithDiscounts = 21,
        Allowed_ToAbortTransaction = 22
    }

    /// <summary>Contract (host stand-in / business-object stand-in): a stored user (cashier) record as the user card reads it.</summary>
    public interface ICashier
    {
        int ID { get; }
        int HQID { get; }
        DateTime LastUpdated { get; }
        string Number { get; }
        int StoreID { get; }
        string Name { get; }
        decimal FloorLimit { get; }
        decimal ReturnLimit { get; }
        DrawerNumber CashDrawerNumber { get; }
        int SecurityLevel { get; }
        int Privileges { get; }
        string EmailAddress { get; }
        int FailedLogonAttempts { get; }
        decimal MaxOverShortAmount { get; }
        decimal MaxOverShortPercent { get; }
        int OverShortLimitType { get; }
        string Telephone { get; }
        bool PasswordResetFlag { get; }
        bool Inactive { get; }
        int POSTaskpad { get; }
        string TaskpadName { get; }
        string Password { get; }
    }

    /// <summary>Kinds of item.</summary>
    public enum ItemType
    {
        Standard,
        NonInventory,
        Kit,
        Matrix,
        Options,
        Service
    }
}
