// Stand-in for the store's entity-framework services (MELDADEX.Store.Core.EntityFramework: password history, its cryptographer), written for this module.
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using MELDADEX.RMS.DB;
using MELDADEX.Store.Core.EntityFramework.Models;

namespace MELDADEX.Store.Core.EntityFramework.Models
{
    /// <summary>One earlier password of a user: ID is the user's (cashier's) ID.</summary>
    public class PasswordHistoryModel
    {
        public int ID { get; set; }
        public string Password { get; set; }
        public DateTime LastUpdated { get; set; }
    }
}

namespace MELDADEX.Store.Core.EntityFramework
{
    /// <summary>One-way encryption of the password history: SHA-256 of the text, in Base64 (null stays null).</summary>
    public static class Cryptographer
    {
        public static string Encrypt(string text)
        {
            if (text == null)
                return null;
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }

    /// <summary>The store's services on the database of the current desktop context.</summary>
    public class MELDADEXStoreEntityFramework
    {
        private static MELDADEXStoreEntityFramework _instance;
        private readonly PasswordHistoryService _passwordHistory;

        private MELDADEXStoreEntityFramework(RmsScope scope)
        {
            _passwordHistory = new PasswordHistoryService(scope);
        }

        /// <summary>The services of the database last opened by a desktop context.</summary>
        public static MELDADEXStoreEntityFramework Instance
        {
            get
            {
                if (_instance == null)
                    throw new InvalidOperationException("No store database is open.");
                return _instance;
            }
        }

        /// <summary>Makes the database the one the services work on.</summary>
        public static void Use(RmsScope scope)
        {
            _instance = new MELDADEXStoreEntityFramework(scope);
        }

        public PasswordHistoryService PasswordHistoryService { get { return _passwordHistory; } }
    }

    /// <summary>Earlier passwords of the users (table PasswordHistory).</summary>
    public class PasswordHistoryService
    {
        private readonly RmsScope _scope;

        internal PasswordHistoryService(RmsScope scope)
        {
            _scope = scope;
        }

        /// <summary>Adds a password (already encrypted with Cryptographer) to the user's history.</summary>
        public void Create(PasswordHistoryModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");
            _scope.Execute("INSERT INTO PasswordHistory (CashierID, Password, LastUpdated) VALUES (@p0, @p1, @p2)",
                model.ID, model.Password, model.LastUpdated);
        }

        /// <summary>True when the plain password is one of the user's last `keep` passwords.</summary>
        public bool CheckPasswordHistoryByCashierIDAndPassword(int cashierId, string password, int keep)
        {
            if (keep <= 0 || password == null)
                return false;
            string encrypted = Cryptographer.Encrypt(password);
            DataTable t = _scope.Query("SELECT Password FROM PasswordHistory WHERE CashierID = @p0 ORDER BY ID DESC LIMIT @p1", cashierId, keep);
            foreach (DataRow row in t.Rows)
            {
                if (Convert.ToString(row["Password"]) == encrypted)
                    return true;
            }
            return false;
        }
    }
}

namespace MELDADEX.Store.DAL
{
    /// <summary>Names the store's data-access layer (its tables are those of Schema.sql).</summary>
    internal static class StoreTables
    {
        internal const string PasswordHistory = "PasswordHistory";
    }
}
