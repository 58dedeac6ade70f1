// Stand-in for the host's record base of the data layer (MELDADEX.RMS.DB), written for this module.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace MELDADEX.RMS.DB
{
    /// <summary>Names the table of a record class, and optionally the SELECT (alias A for the table) that loads it with joined values.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class DbTableAttribute : Attribute
    {
        public DbTableAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string Select { get; set; }
    }

    /// <summary>Marks a property stored in the record's table column of the same name; Joined: loaded by the SELECT but never written.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DbFieldAttribute : Attribute
    {
        public bool Joined { get; set; }
        /// <summary>The column's name when it differs from the property's.</summary>
        public string Name { get; set; }
    }

    /// <summary>Table name, SELECT and stored properties of a record class.</summary>
    public sealed class RecordMap
    {
        private static readonly Dictionary<Type, RecordMap> _maps = new Dictionary<Type, RecordMap>();

        public string Table { get; private set; }
        public string SelectSql { get; private set; }
        /// <summary>Properties stored in the table (ID excluded).</summary>
        public PropertyInfo[] Stored { get; private set; }
        /// <summary>Every property the SELECT may fill (stored, joined and ID).</summary>
        public PropertyInfo[] Loaded { get; private set; }

        public static RecordMap Of(Type t)
        {
            lock (_maps)
            {
                RecordMap map;
                if (!_maps.TryGetValue(t, out map))
                {
                    var table = (DbTableAttribute)t.GetCustomAttributes(typeof(DbTableAttribute), true).FirstOrDefault();
                    if (table == null)
                        throw new InvalidOperationException(t.FullName + " names no table.");
                    var props = t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(p => p.GetCustomAttributes(typeof(DbFieldAttribute), true).Length > 0).ToArray();
                    map = new RecordMap
                    {
                        Table = table.Name,
                        SelectSql = table.Select ?? ("SELECT A.* FROM " + table.Name + " A"),
                        Loaded = props,
                        Stored = props.Where(p => p.Name != "ID" && !((DbFieldAttribute)p.GetCustomAttributes(typeof(DbFieldAttribute), true)[0]).Joined).ToArray()
                    };
                    _maps[t] = map;
                }
                return map;
            }
        }

        /// <summary>The table column of a property.</summary>
        public static string ColumnOf(PropertyInfo p)
        {
            var f = (DbFieldAttribute)p.GetCustomAttributes(typeof(DbFieldAttribute), true)[0];
            return f.Name ?? p.Name;
        }
    }

    /// <summary>
    /// A row of a table. Values are kept by column name; the record knows whether they changed since it was loaded or saved,
    /// raises PropertyChanged, and inserts, updates or deletes itself.
    /// </summary>
    public abstract class RmsRecord : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private Dictionary<string, object> _saved = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The database the record was loaded from or is saved to.</summary>
        protected internal RmsScope Scope { get; set; }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            object o;
            if (_values.TryGetValue(name, out o) && o != null)
                return (T)o;
            if (typeof(T) == typeof(string))
                return (T)(object)string.Empty;
            return default(T);
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            object old;
            _values.TryGetValue(name, out old);
            if (Equals(old, value))
                return;
            _values[name] = value;
            OnPropertyChanged(name);
        }

        protected void OnPropertyChanged(string name)
        {
            var h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(name));
        }

        internal void Fill(RmsScope scope, IDataRecord rd)
        {
            Scope = scope;
            var map = RecordMap.Of(GetType());
            for (int i = 0; i < rd.FieldCount; i++)
            {
                string col = rd.GetName(i);
                var p = map.Loaded.FirstOrDefault(x => string.Equals(RecordMap.ColumnOf(x), col, StringComparison.OrdinalIgnoreCase));
                if (p != null)
                    _values[p.Name] = DbValue.To(rd.GetValue(i), p.PropertyType);
            }
            AcceptChanges();
        }

        /// <summary>Takes the current values as the saved state.</summary>
        protected internal void AcceptChanges()
        {
            _saved = new Dictionary<string, object>(_values);
        }

        /// <summary>Whether a stored value differs from the loaded, last saved or initial one.</summary>
        public virtual bool HasChanges()
        {
            foreach (var p in RecordMap.Of(GetType()).Stored)
            {
                object a, b;
                _values.TryGetValue(p.Name, out a);
                _saved.TryGetValue(p.Name, out b);
                if (!Equals(a, b) && !(IsEmpty(a) && IsEmpty(b)))
                    return true;
            }
            return false;
        }

        private static bool IsEmpty(object o)
        {
            return o == null || (o is string && ((string)o).Length == 0);
        }

        /// <summary>Copies the stored and joined values of another record of the same type (not its ID).</summary>
        protected internal void CopyValuesFrom(RmsRecord other)
        {
            foreach (var p in RecordMap.Of(GetType()).Loaded.Where(x => x.Name != "ID"))
            {
                object o;
                if (other._values.TryGetValue(p.Name, out o))
                    _values[p.Name] = o;
            }
        }

        private int RecordId
        {
            get
            {
                object o;
                return _values.TryGetValue("ID", out o) && o != null ? Convert.ToInt32(o) : 0;
            }
        }

        /// <summary>Inserts the record when it has no ID yet, otherwise updates its row; LastUpdated is set to now when the table has it.</summary>
        protected internal void Save()
        {
            if (Scope == null)
                throw new InvalidOperationException("The record has no database.");
            var map = RecordMap.Of(GetType());
            var last = map.Stored.FirstOrDefault(p => p.Name == "LastUpdated");
            if (last != null)
                last.SetValue(this, DateTime.Now, null);
            var args = map.Stored.Select(p => p.GetValue(this, null)).ToList();
            using (var cn = Scope.Open())
            {
                if (RecordId == 0)
                {
                    var sql = new StringBuilder("INSERT INTO " + map.Table + " (");
                    sql.Append(string.Join(", ", map.Stored.Select(p => RecordMap.ColumnOf(p))));
                    sql.Append(") VALUES (");
                    sql.Append(string.Join(", ", map.Stored.Select((p, i) => "@p" + i)));
                    sql.Append(")");
                    using (var cmd = RmsScope.Command(cn, sql.ToString(), args.ToArray()))
                        cmd.ExecuteNonQuery();
                    using (var cmd = RmsScope.Command(cn, "SELECT last_insert_rowid()", null))
                        _values["ID"] = Convert.ToInt32(cmd.ExecuteScalar());
                    OnPropertyChanged("ID");
                }
                else
                {
                    var sql = new StringBuilder("UPDATE " + map.Table + " SET ");
                    sql.Append(string.Join(", ", map.Stored.Select((p, i) => RecordMap.ColumnOf(p) + " = @p" + i)));
                    sql.Append(" WHERE ID = @p" + args.Count);
                    args.Add(RecordId);
                    using (var cmd = RmsScope.Command(cn, sql.ToString(), args.ToArray()))
                        cmd.ExecuteNonQuery();
                }
            }
            AcceptChanges();
        }

        /// <summary>Deletes the record's row; true when a row was deleted.</summary>
        protected internal bool DeleteRow()
        {
            if (Scope == null || RecordId == 0)
                return false;
            return Scope.Execute("DELETE FROM " + RecordMap.Of(GetType()).Table + " WHERE ID = @p0", RecordId) > 0;
        }
    }
}
