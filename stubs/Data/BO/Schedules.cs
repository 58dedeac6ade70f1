// Stand-in for the host's weekly schedule business objects (MELDADEX.RMS.BO), written for this module.
using System;
using System.Data;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>Length of a schedule's time slots; the value is the position in the card's combo.</summary>
    public enum ScheduleIncrement
    {
        Minute15 = 0,
        Minute30 = 1,
        Hour1 = 2
    }

    public enum borScheduleEditMode
    {
        AsCopy
    }

    /// <summary>A schedule as the list shows it.</summary>
    [DbTable("Schedule")]
    public class borScheduleBase : RmsRecord, ILookupable
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public int HQID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public ScheduleIncrement Increment { get { return Get<ScheduleIncrement>(); } set { Set(value); } }
    }

    /// <summary>
    /// A schedule being edited, with its time slots: table rows ID, HQID, StartDay, EndDay (1 = Sunday .. 7 = Saturday),
    /// StartTime, EndTime.
    /// </summary>
    public class borScheduleEdit : borScheduleBase
    {
        private DataTable _list;
        private DataTable _clear;
        private bool _listChanged;

        internal borScheduleEdit() { }

        /// <summary>The stored time slots (read when first asked for); setting it replaces them when the schedule is saved.</summary>
        public DataTable Listschedule
        {
            get
            {
                if (_list == null)
                    _list = LoadEntries();
                return _list;
            }
            set
            {
                _list = value;
                _listChanged = true;
            }
        }

        /// <summary>Time slots to delete when the schedule is saved (used when Listschedule was not replaced).</summary>
        public DataTable Clearschedule
        {
            get { return _clear; }
            set { _clear = value; }
        }

        /// <summary>Start of the last slot the card handled.</summary>
        public DateTime StartTime { get; set; }

        /// <summary>End of the last slot the card handled.</summary>
        public DateTime EndTime { get; set; }

        public override bool HasChanges()
        {
            return base.HasChanges() || _listChanged || (_clear != null && _clear.Rows.Count > 0);
        }

        internal void CopyEntriesFrom(borScheduleEdit source)
        {
            var t = source.Listschedule.Copy();
            foreach (DataRow r in t.Rows)
                r["ID"] = 0;
            Listschedule = t;
        }

        private DataTable LoadEntries()
        {
            var t = NewTable();
            if (ID == 0)
                return t;
            foreach (DataRow r in Scope.Query("SELECT ID, HQID, StartDay, EndDay, StartTime, EndTime FROM ScheduleEntry WHERE ScheduleID = @p0 ORDER BY StartDay, StartTime", ID).Rows)
                t.Rows.Add(Convert.ToInt32(r[0]), Convert.ToInt32(r[1]), Convert.ToInt32(r[2]), Convert.ToInt32(r[3]),
                    DbValue.To(r[4], typeof(DateTime)), DbValue.To(r[5], typeof(DateTime)));
            return t;
        }

        private static DataTable NewTable()
        {
            var t = new DataTable("ScheduleEntry");
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("HQID", typeof(int));
            t.Columns.Add("StartDay", typeof(int));
            t.Columns.Add("EndDay", typeof(int));
            t.Columns.Add("StartTime", typeof(DateTime));
            t.Columns.Add("EndTime", typeof(DateTime));
            return t;
        }

        /// <summary>Saves the schedule, then its slots: all replaced by Listschedule when it was set, else the Clearschedule ones deleted.</summary>
        public bool Update()
        {
            if (string.IsNullOrEmpty(Description))
                throw new InvalidOperationException("A schedule needs a description.");
            Save();
            if (_listChanged)
            {
                Scope.Execute("DELETE FROM ScheduleEntry WHERE ScheduleID = @p0", ID);
                foreach (DataRow r in _list.Rows)
                {
                    Scope.Execute("INSERT INTO ScheduleEntry (ScheduleID, HQID, StartDay, EndDay, StartTime, EndTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                        ID, Convert.ToInt32(r[1]), Convert.ToInt32(r[2]), Convert.ToInt32(r[3]), Convert.ToDateTime(r[4]), Convert.ToDateTime(r[5]));
                }
            }
            else if (_clear != null)
            {
                foreach (DataRow r in _clear.Rows)
                {
                    Scope.Execute("DELETE FROM ScheduleEntry WHERE ScheduleID = @p0 AND StartDay = @p1 AND EndDay = @p2 AND StartTime = @p3 AND EndTime = @p4",
                        ID, Convert.ToInt32(r[2]), Convert.ToInt32(r[3]), Convert.ToDateTime(r[4]), Convert.ToDateTime(r[5]));
                }
            }
            _list = null;
            _clear = null;
            _listChanged = false;
            return true;
        }
    }

    public class boSchedule : RmsEdit<borScheduleEdit>
    {
        public boSchedule(BusinessContext context) : base(context) { }

        protected override string RightKey { get { return ManagerRights.Merchandising.MERCH_SCHEDULES; } }

        /// <summary>A new schedule with 15-minute slots and none set.</summary>
        public borScheduleEdit Init()
        {
            var r = NewRecord();
            r.Increment = ScheduleIncrement.Minute15;
            return Initial(r);
        }

        public borScheduleEdit Edit(int id, borScheduleEditMode mode)
        {
            return LoadRecord(id);
        }

        /// <summary>A new schedule with the values and time slots of schedule id.</summary>
        public borScheduleEdit Copy(int id, borScheduleEditMode mode)
        {
            var source = LoadRecord(id);
            if (source == null)
                return null;
            var r = NewRecord();
            r.CopyValuesFrom(source);
            r.CopyEntriesFrom(source);
            return r;
        }
    }

    public class boScheduleList : RmsList<borScheduleBase>
    {
        public boScheduleList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.Description"; } }

        /// <summary>Deletes the schedule and its time slots.</summary>
        public override bool DeleteRecord(object record)
        {
            var r = record as borScheduleBase;
            if (r == null || !base.DeleteRecord(record))
                return false;
            Scope.Execute("DELETE FROM ScheduleEntry WHERE ScheduleID = @p0", r.ID);
            return true;
        }
    }
}
