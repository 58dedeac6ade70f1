// Stand-in for the host framework's table, filter and list-view types (MELDADEX.APP.DB, MELDADEX.APP.BO), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using MELDADEX.APP.DB;

namespace MELDADEX.APP.DB
{
    public enum rrTableColumnType
    {
        String,
        Integer,
        Decimal,
        Boolean,
        DateTime
    }

    /// <summary>A column of a table: its name (the record's property), caption and type.</summary>
    public class rrTableColumn
    {
        public rrTableColumn(string name, string caption, rrTableColumnType type)
        {
            Name = name;
            Caption = caption;
            Type = type;
        }

        public string Name { get; private set; }
        public string Caption { get; private set; }
        public rrTableColumnType Type { get; private set; }
    }

    /// <summary>A table a worksheet can be filtered on.</summary>
    public class rrTable
    {
        private readonly List<rrTableColumn> _columns = new List<rrTableColumn>();

        public rrTable(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IList<rrTableColumn> Columns { get { return _columns; } }
    }

    public enum rrFilterComparisionOperator
    {
        Equal = 0,
        Equals = Equal,
        NotEqual,
        Greater,
        Less,
        Like
    }

    /// <summary>One condition: column, operator, value.</summary>
    public class rrFilterCondition
    {
        public rrFilterCondition(rrTableColumn column, rrFilterComparisionOperator op, object value)
        {
            Column = column;
            Operator = op;
            Value = value;
        }

        public rrTableColumn Column { get; private set; }
        public rrFilterComparisionOperator Operator { get; private set; }
        public object Value { get; private set; }

        /// <summary>True when the record's value of the column meets the condition (records are objects with properties, or DataRowViews).</summary>
        public bool Matches(object record)
        {
            object actual = ValueOf(record, Column.Name);
            int cmp = Compare(actual, Value);
            switch (Operator)
            {
                case rrFilterComparisionOperator.NotEqual: return cmp != 0;
                case rrFilterComparisionOperator.Greater: return cmp > 0;
                case rrFilterComparisionOperator.Less: return cmp < 0;
                case rrFilterComparisionOperator.Like:
                    return Convert.ToString(actual).IndexOf(Convert.ToString(Value), StringComparison.CurrentCultureIgnoreCase) >= 0;
                default: return cmp == 0;
            }
        }

        internal static object ValueOf(object record, string name)
        {
            if (record == null)
                return null;
            var view = record as DataRowView;
            if (view != null)
                return view.Row.Table.Columns.Contains(name) ? view[name] : null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(record).Find(name, true);
            return p == null ? null : p.GetValue(record);
        }

        private static bool IsNumber(object v)
        {
            return v is bool || v is Enum || v is byte || v is short || v is int || v is long || v is decimal || v is double || v is float;
        }

        private static decimal Number(object v)
        {
            if (v is bool)
                return (bool)v ? 1 : 0;
            return Convert.ToDecimal(v);
        }

        private static int Compare(object a, object b)
        {
            if (a == null || a is DBNull)
                return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull)
                return 1;
            if (IsNumber(a) && IsNumber(b))
                return Number(a).CompareTo(Number(b));
            if (a is DateTime && b is DateTime)
                return ((DateTime)a).CompareTo((DateTime)b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }
    }

    /// <summary>A set of conditions that all must hold.</summary>
    public class rrFilterConditions : List<rrFilterCondition>
    {
        public void AddFilter(string field, rrFilterComparisionOperator op, object value)
        {
            rrTableColumnType type = value is bool ? rrTableColumnType.Boolean
                : value is DateTime ? rrTableColumnType.DateTime
                : value is string ? rrTableColumnType.String : rrTableColumnType.Integer;
            Add(new rrFilterCondition(new rrTableColumn(field, field, type), op, value));
        }

        public bool Matches(object record)
        {
            foreach (rrFilterCondition c in this)
            {
                if (!c.Matches(record))
                    return false;
            }
            return true;
        }
    }

    /// <summary>A query on a table: the table and the conditions its rows must meet.</summary>
    public class rrTableQuery
    {
        private readonly rrFilterConditions _filters = new rrFilterConditions();

        public rrTableQuery(rrTable table)
        {
            Table = table;
        }

        public rrTable Table { get; private set; }

        public rrFilterConditions Filters { get { return _filters; } }
    }
}

namespace MELDADEX.APP.BO
{
    /// <summary>The filters a list business object's rows pass through: system filters (set by the screen) and user filters
    /// (which take effect at ApplyFilters).</summary>
    public class rrListView
    {
        private readonly rrFilterConditions _system = new rrFilterConditions();
        private readonly rrFilterConditions _filters = new rrFilterConditions();
        private readonly rrFilterConditions _applied = new rrFilterConditions();

        /// <summary>The user filters (edited, then applied by ApplyFilters).</summary>
        public rrFilterConditions Filters { get { return _filters; } }

        /// <summary>A new, empty set of conditions.</summary>
        public rrFilterConditions CreateFilters()
        {
            return new rrFilterConditions();
        }

        /// <summary>Makes the conditions the system filters.</summary>
        public void CopySystemFilters(rrFilterConditions filters)
        {
            _system.Clear();
            if (filters != null)
                _system.AddRange(filters);
        }

        /// <summary>The user filters as they are now take effect.</summary>
        public void ApplyFilters()
        {
            _applied.Clear();
            _applied.AddRange(_filters);
        }

        /// <summary>Contract (host stand-in / business-object stand-in): the conditions in effect (system filters and applied user filters); all must hold.</summary>
        public rrFilterCondition[] Conditions
        {
            get
            {
                var all = new List<rrFilterCondition>(_system);
                all.AddRange(_applied);
                return all.ToArray();
            }
        }

        /// <summary>The records that meet every condition in effect, in a list of the same type (the rows themselves when no condition is in effect).</summary>
        public IList Apply(IList records)
        {
            rrFilterCondition[] conditions = Conditions;
            if (records == null || conditions.Length == 0)
                return records;
            IList result;
            try
            {
                result = (IList)Activator.CreateInstance(records.GetType());
            }
            catch (MissingMethodException)
            {
                result = new ArrayList();
            }
            foreach (object record in records)
            {
                if (Array.TrueForAll(conditions, c => c.Matches(record)))
                    result.Add(record);
            }
            return result;
        }
    }
}
