// Stand-in for the host's edit business object base (MELDADEX.RMS.BO), written for this module.
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>
    /// An edit business object: gives a new record with its defaults (Init), loads one by ID (Edit), copies one (Copy);
    /// the record itself knows its changes and saves or deletes itself.
    /// </summary>
    public abstract class RmsEdit<T> where T : RmsRecord
    {
        private readonly BusinessContext _context;
        private readonly RmsScope _scope;

        protected RmsEdit(BusinessContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            _context = context;
            _scope = RmsData.ScopeOf(context);
        }

        protected RmsScope Scope { get { return _scope; } }

        /// <summary>The right (ManagerRights.*) that editing these records needs.</summary>
        protected abstract string RightKey { get; }

        /// <summary>A new record of the database, with no values.</summary>
        protected T NewRecord()
        {
            var r = (T)Activator.CreateInstance(typeof(T), true);
            r.Scope = _scope;
            return r;
        }

        /// <summary>Takes a new record's values as its initial state (it has no changes until the user makes some).</summary>
        protected T Initial(T record)
        {
            record.AcceptChanges();
            return record;
        }

        /// <summary>The record with this ID, or null.</summary>
        protected T LoadRecord(int id)
        {
            return _scope.Load<T>(id);
        }

        /// <summary>A new record with the stored values of the record with this ID, or null when there is none.</summary>
        protected T CopyRecord(int id)
        {
            T source = LoadRecord(id);
            if (source == null)
                return null;
            T r = NewRecord();
            r.CopyValuesFrom(source);
            return r;
        }

        /// <summary>Whether the logged-on user may do this: viewing needs a logon, anything else the edit right.</summary>
        public bool AccessOK(AccessTokenType access)
        {
            return RmsAccess.Check(_context, access, RightKey);
        }
    }
}
