// Stand-in for the host's context helper of business objects (CH: settings, database level, lookup dictionary) (MELDADEX.RMS.BO), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>What a business object knows of its context: store settings, database level and lookup lists.</summary>
    public class ContextHelperRms
    {
        private readonly RmsScope _scope;
        private RmsSettings _settings;
        private RmsLevel _rms;
        private RmsDictionary _dictionary;

        public ContextHelperRms(IBusinessContext context)
        {
            _scope = RmsData.ScopeOf(context);
        }

        /// <summary>The core helper (the same object).</summary>
        public ContextHelperRms Core { get { return this; } }

        public RmsSettings Settings
        {
            get { return _settings ?? (_settings = new RmsSettings(StoreRow())); }
        }

        public RmsLevel RMS
        {
            get { return _rms ?? (_rms = new RmsLevel(Convert.ToInt32(StoreRow()["RMSNumber"]))); }
        }

        public RmsDictionary Dictionary
        {
            get { return _dictionary ?? (_dictionary = new RmsDictionary(_scope)); }
        }

        private DataRow StoreRow()
        {
            var t = _scope.Query("SELECT PriceDecimals, CostDecimals, AmountDecimals, RMSNumber FROM Store ORDER BY ID LIMIT 1");
            if (t.Rows.Count == 0)
                throw new InvalidOperationException("The database has no store settings row.");
            return t.Rows[0];
        }
    }

    /// <summary>Database level of the store (RMS number).</summary>
    public class RmsLevel
    {
        internal RmsLevel(int number)
        {
            Number = number;
        }

        public int Number { get; private set; }
    }

    /// <summary>Store settings.</summary>
    public class RmsSettings
    {
        internal RmsSettings(DataRow store)
        {
            General = new RmsGeneralSettings(new RmsRounding(
                Convert.ToByte(store["PriceDecimals"]), Convert.ToByte(store["CostDecimals"]), Convert.ToByte(store["AmountDecimals"])));
        }

        public RmsGeneralSettings General { get; private set; }
    }

    public class RmsGeneralSettings
    {
        internal RmsGeneralSettings(RmsRounding rounding)
        {
            Rounding = rounding;
        }

        public RmsRounding Rounding { get; private set; }
    }

    /// <summary>Decimal places of prices, costs and amounts.</summary>
    public class RmsRounding
    {
        internal RmsRounding(byte price, byte cost, byte amount)
        {
            Price = price;
            Cost = cost;
            Amount = amount;
        }

        public byte Price { get; private set; }
        public byte Cost { get; private set; }
        public byte Amount { get; private set; }
    }

    /// <summary>Lookup lists of the store, read from the database when first used.</summary>
    public class RmsDictionary
    {
        private readonly RmsScope _scope;

        internal RmsDictionary(RmsScope scope)
        {
            _scope = scope;
        }

        public loLookupTable Logins { get { return new loLookupTable(_scope, "SELECT ID, Code, Name, Indirect FROM Login ORDER BY Code"); } }
        public loDepartment Departments { get { return new loDepartment(_scope); } }
        public loCategory Categories { get { return new loCategory(_scope); } }
        public loLookupTable ItemTaxes { get { return new loLookupTable(_scope, "SELECT ID, Code, Name FROM ItemTax ORDER BY Code"); } }
        public loSchedule Schedules { get { return new loSchedule(_scope); } }
        public loQuantityDiscount QuantityDiscounts { get { return new loQuantityDiscount(_scope); } }
    }

    /// <summary>Base of a lookup record: names of its columns.</summary>
    public class lorBase
    {
        public static class Field
        {
            public const string ID = "ID";
            public const string Code = "Code";
            public const string Name = "Name";
        }

        public int ID { get; internal set; }
        public string Code { get; internal set; }
        public string Name { get; internal set; }
    }

    public class lorDepartment : lorBase { }
    public class lorCategory : lorBase { }
    public class lorSchedule : lorBase { }
    public class lorQuantityDiscount : lorBase { }

    /// <summary>A lookup table: its rows as a DataTable (ID, Code, Name, ...) for drop-downs.</summary>
    public class loLookupTable
    {
        private readonly RmsScope _scope;
        private readonly string _sql;

        internal loLookupTable(RmsScope scope, string sql)
        {
            _scope = scope;
            _sql = sql;
        }

        /// <summary>The rows; with addBlank a first row with ID 0 and empty code and name.</summary>
        public DataTable Select(bool addBlank)
        {
            var t = _scope.Query(_sql);
            if (addBlank)
            {
                var row = t.NewRow();
                row["ID"] = 0;
                row["Code"] = "";
                row["Name"] = "";
                t.Rows.InsertAt(row, 0);
            }
            return t;
        }
    }

    /// <summary>A lookup list of records: Blank (ID 0) and the records in code order.</summary>
    public abstract class loRecordList<T> : IEnumerable<T> where T : lorBase, new()
    {
        private readonly RmsScope _scope;
        private readonly string _sql;

        internal loRecordList(RmsScope scope, string sql)
        {
            _scope = scope;
            _sql = sql;
        }

        public T Blank { get { return new T { ID = 0, Code = "", Name = "" }; } }

        protected DataTable Query(string sql, params object[] args)
        {
            return _scope.Query(sql, args);
        }

        /// <summary>The rows as a DataTable (ID, Code, Name); with addBlank a first blank row.</summary>
        public DataTable Select(bool addBlank)
        {
            return Table(_scope.Query(_sql), addBlank);
        }

        protected static DataTable Table(DataTable t, bool addBlank)
        {
            if (addBlank)
            {
                var row = t.NewRow();
                row["ID"] = 0;
                row["Code"] = "";
                row["Name"] = "";
                t.Rows.InsertAt(row, 0);
            }
            return t;
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (DataRow r in _scope.Query(_sql).Rows)
                yield return new T { ID = Convert.ToInt32(r["ID"]), Code = Convert.ToString(r["Code"]), Name = Convert.ToString(r["Name"]) };
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class loDepartment : loRecordList<lorDepartment>
    {
        internal loDepartment(RmsScope scope) : base(scope, "SELECT ID, Code, Name FROM Department ORDER BY Code") { }
    }

    public class loCategory : loRecordList<lorCategory>
    {
        internal loCategory(RmsScope scope) : base(scope, "SELECT ID, Code, Name FROM Category ORDER BY Code") { }

        /// <summary>The categories of one department.</summary>
        public DataTable Select(int departmentId, bool addBlank)
        {
            return Table(Query("SELECT ID, Code, Name FROM Category WHERE DepartmentID = @p0 ORDER BY Code", departmentId), addBlank);
        }
    }

    public class loSchedule : loRecordList<lorSchedule>
    {
        internal loSchedule(RmsScope scope) : base(scope, "SELECT ID, Description AS Code, Description AS Name FROM Schedule ORDER BY Description") { }
    }

    public class loQuantityDiscount : loRecordList<lorQuantityDiscount>
    {
        internal loQuantityDiscount(RmsScope scope) : base(scope, "SELECT ID, Code, Code AS Name FROM QuantityDiscount ORDER BY Code") { }
    }
}
