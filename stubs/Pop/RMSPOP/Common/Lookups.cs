// Stand-in for the POP engine's pick lists (MELDADEX.RMSPOP.Common), written for this module.
using System;
using System.Data;
using Mono.Data.Sqlite;
using MELDADEX.POP;
using MELDADEX.RMSPOP.DB;
using MELDADEX.RMSPOP.Forms;

namespace MELDADEX.RMSPOP.Common
{
    /// <summary>A record a pick list fills: ObjectType is the picked row (a DataRowView).</summary>
    public interface ILookupable
    {
        object ObjectType { get; }
    }

    /// <summary>The record the engine's pick lists fill: the picked row's ID, Name and the row itself.</summary>
    public class recLookup : ILookupable
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public object ObjectType { get; set; }

        /// <summary>Fills the record from a picked row that has ID and Name columns.</summary>
        internal void Fill(DataRowView row)
        {
            ObjectType = row;
            ID = Convert.ToInt32(row["ID"]);
            Name = Convert.ToString(row["Name"]);
        }
    }

    /// <summary>The engine's globals: its database session and its pick lists.</summary>
    public static class GlobalRMS
    {
        private static readonly RmsDatabase _database = new RmsDatabase();

        /// <summary>The engine's store database.</summary>
        public static RmsDatabase DbRms
        {
            get { return _database; }
        }

        /// <summary>The engine's pick lists.</summary>
        public static class Lookup
        {
            /// <summary>
            /// Pick list of the POS task pads other than the register default (ID 1), widened by the caller's
            /// filter (an "or ..." condition on the alias A). True, with record filled, when one is picked.
            /// </summary>
            public static bool POSTaskPad(ILookupable record, DateTime businessDate, string filter)
            {
                // filter is a condition fragment written in the module's code (e.g. "or A.ID = 1"), not user input.
                string sql = "SELECT A.ID, A.Name FROM POSTaskpad A WHERE A.ID > 1 " + (filter ?? "") + " ORDER BY A.ID";
                return LookupApp.Pick("POS task pads", sql, null, record);
            }
        }
    }

    /// <summary>The engine's application pick lists.</summary>
    public static class LookupApp
    {
        /// <summary>
        /// Pick list of the user roles of one kind (0 = store manager roles, 1 = POS roles). True, with record
        /// filled (ObjectType = the row with ID, Name, Privileges, OverShortLimitType, MaxOverShortAmount,
        /// MaxOverShortPercent), when one is picked.
        /// </summary>
        public static bool UserRole(ILookupable record, DateTime businessDate, int roleType)
        {
            const string sql = "SELECT ID, Code, Name, Privileges, OverShortLimitType, MaxOverShortAmount, MaxOverShortPercent "
                               + "FROM UserRole WHERE RoleType = @type ORDER BY Code";
            return Pick(roleType == 1 ? "POS roles" : "Store manager roles", sql, roleType, record);
        }

        /// <summary>Reads the rows of the query (with @type bound when given) from the engine's database and lets the user pick one.</summary>
        internal static bool Pick(string title, string sql, int? type, ILookupable record)
        {
            var target = record as recLookup;
            if (target == null)
                throw new ArgumentException("The engine's pick lists fill a recLookup.", "record");
            Global engine = Global.Current;
            if (engine == null)
                throw new InvalidOperationException("The POP engine is not loaded.");
            var table = new DataTable();
            using (SqliteConnection connection = engine.OpenDatabase())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                if (type.HasValue)
                    command.Parameters.AddWithValue("@type", type.Value);
                using (var adapter = new SqliteDataAdapter(command))
                    adapter.Fill(table);
            }
            using (var form = new PopLookupForm(title, table))
            {
                DataRowView picked = form.Pick();
                if (picked == null)
                    return false;
                target.Fill(picked);
                return true;
            }
        }
    }
}
