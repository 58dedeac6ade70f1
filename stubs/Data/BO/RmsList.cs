// Stand-in for the host's list business object base (MELDADEX.RMS.BO), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using MELDADEX.APP.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>
    /// A list business object: selects the records of type T that its screen shows, found by a search
    /// text (matched against the record's text columns), and deletes them.
    /// </summary>
    public abstract class RmsList<T> : IBusinessList where T : RmsRecord
    {
        private readonly BusinessContext _context;
        private readonly RmsScope _scope;
        private ContextHelperRms _ch;

        protected RmsList(BusinessContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            _context = context;
            _scope = RmsData.ScopeOf(context);
        }

        /// <summary>The business context of the list.</summary>
        public BusinessContext Context { get { return _context; } }

        /// <summary>Settings and lookup lists of the context.</summary>
        public ContextHelperRms CH { get { return _ch ?? (_ch = new ContextHelperRms(_context)); } }

        protected RmsScope Scope { get { return _scope; } }

        private readonly rrListView _view = new rrListView();

        /// <summary>The filters the list form applies to the selected rows.</summary>
        public rrListView View { get { return _view; } }

        /// <summary>ORDER BY of the list (columns of alias A, the record's SELECT), or null.</summary>
        protected virtual string OrderBy { get { return null; } }

        /// <summary>Conditions every selection applies (SQL on alias A, the record's SELECT, with values @pN added to args), or null.</summary>
        protected virtual string FixedWhere(List<object> args)
        {
            return null;
        }

        public IList SelectList(string search)
        {
            var map = RecordMap.Of(typeof(T));
            var args = new List<object>();
            var where = new List<string>();
            string fixedWhere = FixedWhere(args);
            if (!string.IsNullOrEmpty(fixedWhere))
                where.Add("(" + fixedWhere + ")");
            if (!string.IsNullOrEmpty(search))
            {
                var texts = map.Loaded.Where(p => p.PropertyType == typeof(string)).Select(p => "A." + RecordMap.ColumnOf(p) + " LIKE @p" + args.Count).ToList();
                if (texts.Count > 0)
                {
                    where.Add("(" + string.Join(" OR ", texts) + ")");
                    args.Add("%" + search + "%");
                }
            }
            var sql = new StringBuilder("SELECT * FROM (" + map.SelectSql + ") A");
            if (where.Count > 0)
                sql.Append(" WHERE ").Append(string.Join(" AND ", where));
            if (OrderBy != null)
                sql.Append(" ORDER BY ").Append(OrderBy);
            return new BindingList<T>(_scope.Select<T>(sql.ToString(), args.ToArray()));
        }

        public virtual bool DeleteRecord(object record)
        {
            var rec = record as T;
            return rec != null && rec.DeleteRow();
        }
    }
}
