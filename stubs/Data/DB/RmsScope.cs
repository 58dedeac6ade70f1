// Stand-in for the host's data-access layer (MELDADEX.RMS.DB): SQL on the SQLite file named by the connection string, written for this module.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;

namespace MELDADEX.RMS.DB
{
    /// <summary>
    /// One database: opens a connection per call and runs SQL whose values are parameters @p0, @p1, ...
    /// </summary>
    public class RmsScope
    {
        private readonly string _connectionString;

        public RmsScope(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                throw new ArgumentException("A connection string is required.", "connectionString");
            _connectionString = connectionString;
        }

        public string ConnectionString { get { return _connectionString; } }

        internal SqliteConnection Open()
        {
            var cn = new SqliteConnection(_connectionString);
            cn.Open();
            return cn;
        }

        internal static SqliteCommand Command(SqliteConnection cn, string sql, object[] args)
        {
            var cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.Add(new SqliteParameter("@p" + i, DbValue.ToDb(args[i])));
            }
            return cmd;
        }

        /// <summary>Rows of a SELECT, in columns of the declared types (INTEGER columns as int).</summary>
        public DataTable Query(string sql, params object[] args)
        {
            using (var cn = Open())
            using (var cmd = Command(cn, sql, args))
            using (var rd = cmd.ExecuteReader())
            {
                var table = new DataTable();
                var types = new Type[rd.FieldCount];
                for (int i = 0; i < rd.FieldCount; i++)
                {
                    Type t = rd.GetFieldType(i) ?? typeof(object);
                    types[i] = t == typeof(long) ? typeof(int) : t;
                    table.Columns.Add(rd.GetName(i), types[i]);
                }
                while (rd.Read())
                {
                    var values = new object[rd.FieldCount];
                    for (int i = 0; i < rd.FieldCount; i++)
                    {
                        object v = rd.GetValue(i);
                        values[i] = v == null || v == DBNull.Value ? DBNull.Value : DbValue.To(v, types[i]);
                    }
                    table.Rows.Add(values);
                }
                return table;
            }
        }

        /// <summary>Runs a statement; the number of rows it changed.</summary>
        public int Execute(string sql, params object[] args)
        {
            using (var cn = Open())
            using (var cmd = Command(cn, sql, args))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>The first value of the first row, or null.</summary>
        public object Scalar(string sql, params object[] args)
        {
            using (var cn = Open())
            using (var cmd = Command(cn, sql, args))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>Records of type T from a SELECT (the columns fill the properties of the same name).</summary>
        public List<T> Select<T>(string sql, params object[] args) where T : RmsRecord
        {
            var list = new List<T>();
            using (var cn = Open())
            using (var cmd = Command(cn, sql, args))
            using (var rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    T rec = (T)Activator.CreateInstance(typeof(T), true);
                    rec.Fill(this, rd);
                    list.Add(rec);
                }
            }
            return list;
        }

        /// <summary>The record of type T with this ID, or null.</summary>
        public T Load<T>(int id) where T : RmsRecord
        {
            var map = RecordMap.Of(typeof(T));
            var list = Select<T>(map.SelectSql + " WHERE A.ID = @p0", id);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>Runs a script of statements separated by ';' (comment lines starting with "--" are skipped).</summary>
        public void RunScript(string script)
        {
            using (var cn = Open())
            using (var tx = cn.BeginTransaction())
            {
                foreach (string statement in SplitScript(script))
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.Transaction = tx;
                        cmd.CommandText = statement;
                        cmd.ExecuteNonQuery();
                    }
                }
                tx.Commit();
            }
        }

        private static IEnumerable<string> SplitScript(string script)
        {
            var sb = new System.Text.StringBuilder();
            foreach (string rawLine in script.Replace("\r", "").Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("--"))
                    continue;
                sb.AppendLine(rawLine);
                if (line.EndsWith(";"))
                {
                    yield return sb.ToString();
                    sb.Length = 0;
                }
            }
            if (sb.ToString().Trim().Length > 0)
                yield return sb.ToString();
        }
    }

    /// <summary>Converts values between the database and the records' property types.</summary>
    public static class DbValue
    {
        /// <summary>A value as it is stored: enums as numbers, decimals as doubles, null as NULL.</summary>
        public static object ToDb(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is Enum)
                return Convert.ToInt64(value);
            if (value is decimal)
                return Convert.ToDouble(value);
            if (value is bool)
                return (bool)value ? 1L : 0L;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>A stored value as type t (NULL gives the type's default).</summary>
        public static object To(object value, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t);
            bool nullable = u != null || !t.IsValueType;
            if (u == null)
                u = t;
            if (value == null || value == DBNull.Value)
                return nullable ? null : Activator.CreateInstance(t);
            if (u.IsInstanceOfType(value))
                return value;
            if (u.IsEnum)
            {
                if (value is string)
                {
                    long n;
                    if (long.TryParse((string)value, out n))
                        return Enum.ToObject(u, n);
                    return Enum.Parse(u, (string)value, true);
                }
                return Enum.ToObject(u, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (u == typeof(bool))
            {
                if (value is string)
                {
                    string s = ((string)value).Trim();
                    return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
                }
                return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            if (u == typeof(DateTime))
            {
                if (value is string)
                {
                    if (((string)value).Length == 0)
                        return nullable ? null : (object)default(DateTime);
                    return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
                }
                return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
            if (u == typeof(string))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
        }
    }
}
