// Stand-in for the host's new-item worksheet and HQ item link worksheet business objects (MELDADEX.Fashion.BO), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.Fashion.Common;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.Fashion.BO
{
    /// <summary>An item staged by the item creation wizard.</summary>
    [DbTable("ICWItem")]
    public class borICWItem : RmsRecord, IRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string ItemLookupCode { get { return Get<string>(); } set { Set(value); } }
        [DbField] public ItemType ItemType { get { return Get<ItemType>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription3 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string ExtendedDescription { get { return Get<string>(); } set { Set(value); } }
        [DbField] public decimal Cost { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal ReplacementCost { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal Price { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal PriceA { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal PriceB { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal PriceC { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal ReorderPoint { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal RestockLevel { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal Weight { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public string BinLocation { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string ItemClassCode { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string ItemClassDetail1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string ItemClassDetail2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string ItemClassDetail3 { get { return Get<string>(); } set { Set(value); } }
    }

    /// <summary>The items staged by the item creation wizard; the grid edits them and saves them back.</summary>
    public class boICWItemList : RmsList<borICWItem>, IBusinessListSave
    {
        public boICWItemList(BusinessContext context) : base(context) { }

        /// <summary>The store's price rounding, handed over by the screen.</summary>
        public PriceRoundHandler PriceRound { get; set; }

        protected override string OrderBy { get { return "A.ItemLookupCode"; } }

        /// <summary>Saves the rows that changed.</summary>
        public void SaveList(IList records)
        {
            if (records == null)
                return;
            foreach (object o in records)
            {
                var item = o as borICWItem;
                if (item == null || !item.HasChanges())
                    continue;
                if (string.IsNullOrEmpty(item.ItemLookupCode))
                    throw new InvalidOperationException("A staged item needs a lookup code.");
                if (item.Scope == null)
                    item.Scope = Scope;
                item.Save();
            }
        }
    }

    /// <summary>An item of the HQ database, as the link worksheet compares it.</summary>
    [DbTable("Item")]
    public class borHQItem : RmsRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public int HQID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string ItemLookupCode { get { return Get<string>(); } set { Set(value); } }
        [DbField] public ItemType ItemType { get { return Get<ItemType>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription3 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public bool Inactive { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public decimal Price { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal Cost { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public int DepartmentID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int CategoryID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public DateTime LastUpdated { get { return Get<DateTime>(); } set { Set(value); } }
    }

    /// <summary>A store item of the link worksheet with the HQ item it is matched with (HqItem null: none in HQ).</summary>
    public class borHQItemLink : INotifyPropertyChanged
    {
        private HQItemLinkAction _action;
        private string _itemLookupCode;
        private string _hqItemLookupCode;

        public event PropertyChangedEventHandler PropertyChanged;

        internal borHQItemLink(borHQItem storeItem, borHQItem hqItem, HQItemLinkReference reference)
        {
            StoreItem = storeItem;
            HqItem = hqItem;
            Reference = reference;
            _itemLookupCode = storeItem.ItemLookupCode;
            _hqItemLookupCode = hqItem == null ? string.Empty : hqItem.ItemLookupCode;
            _action = hqItem == null ? HQItemLinkAction.None : HQItemLinkAction.Link;
        }

        internal borHQItem StoreItem { get; private set; }

        /// <summary>The matched HQ item, or null.</summary>
        public borHQItem HqItem { get; internal set; }

        public HQItemLinkAction Action
        {
            get { return _action; }
            set { _action = value; Changed("Action"); }
        }

        public HQItemLinkReference Reference { get; internal set; }

        /// <summary>True when another store item is matched with the same HQ item.</summary>
        public bool Duplicate { get; internal set; }

        /// <summary>The store code (a new code for Create).</summary>
        public string ItemLookupCode
        {
            get { return _itemLookupCode; }
            set { _itemLookupCode = value; Changed("ItemLookupCode"); }
        }

        /// <summary>The HQ code; typing another code matches the HQ item of that code when the worksheet is validated.</summary>
        public string HQItemLookupCode
        {
            get { return _hqItemLookupCode; }
            set { _hqItemLookupCode = value ?? string.Empty; Changed("HQItemLookupCode"); }
        }

        public ItemType ItemType { get { return StoreItem.ItemType; } }
        public ItemType HQItemType { get { return HqItem == null ? default(ItemType) : HqItem.ItemType; } }
        public string Description { get { return StoreItem.Description; } }
        public string HQDescription { get { return HqItem == null ? string.Empty : HqItem.Description; } }
        public string SubDescription1 { get { return StoreItem.SubDescription1; } }
        public string HQSubDescription1 { get { return HqItem == null ? string.Empty : HqItem.SubDescription1; } }
        public string SubDescription2 { get { return StoreItem.SubDescription2; } }
        public string HQSubDescription2 { get { return HqItem == null ? string.Empty : HqItem.SubDescription2; } }
        public string SubDescription3 { get { return StoreItem.SubDescription3; } }
        public string HQSubDescription3 { get { return HqItem == null ? string.Empty : HqItem.SubDescription3; } }
        public bool Inactive { get { return StoreItem.Inactive; } }
        public bool HQInactive { get { return HqItem != null && HqItem.Inactive; } }
        public decimal Price { get { return StoreItem.Price; } }
        public decimal HQPrice { get { return HqItem == null ? 0 : HqItem.Price; } }
        public decimal Cost { get { return StoreItem.Cost; } }
        public decimal HQCost { get { return HqItem == null ? 0 : HqItem.Cost; } }
        public int DepartmentID { get { return StoreItem.DepartmentID; } }
        public int HQDepartmentID { get { return HqItem == null ? 0 : HqItem.DepartmentID; } }
        public int CategoryID { get { return StoreItem.CategoryID; } }
        public int HQCategoryID { get { return HqItem == null ? 0 : HqItem.CategoryID; } }

        private void Changed(string name)
        {
            var h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// The HQ item link worksheet: matches the store's items with the items of the HQ database (by lookup code, else by
    /// description), lets the user choose an action per item, and posts the actions to the store database.
    /// </summary>
    public class boHQItemLinkWksh
    {
        private readonly BusinessContext _context;
        private readonly RmsScope _scope;
        private readonly BindingList<borHQItemLink> _list = new BindingList<borHQItemLink>();
        private RmsScope _hq;
        private ContextHelperRms _ch;

        public boHQItemLinkWksh(BusinessContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            _context = context;
            _scope = RmsData.ScopeOf(context);
            _list.AllowNew = false;
        }

        public ContextHelperRms CH { get { return _ch ?? (_ch = new ContextHelperRms(_context)); } }

        /// <summary>The worksheet's rows.</summary>
        public IBindingList List { get { return _list; } }

        /// <summary>Opens the HQ database (an SQLite file with the same Item table); null or empty: no HQ database, nothing matches.</summary>
        public bool Open(string hqConnectionString)
        {
            _list.Clear();
            _hq = string.IsNullOrEmpty(hqConnectionString) ? null : new RmsScope(hqConnectionString);
            return _hq != null;
        }

        /// <summary>The store items' columns the wizard can filter on.</summary>
        public rrTable GetTable()
        {
            var t = new rrTable("Item");
            t.Columns.Add(new rrTableColumn("ItemLookupCode", MELDADEX.RMS.Common.rhItem.Field.ItemLookupCode, rrTableColumnType.String));
            t.Columns.Add(new rrTableColumn("Description", MELDADEX.RMS.Common.rhItem.Field.Description, rrTableColumnType.String));
            t.Columns.Add(new rrTableColumn("ItemType", MELDADEX.RMS.Common.rhItem.Field.ItemType, rrTableColumnType.Integer));
            t.Columns.Add(new rrTableColumn("DepartmentID", MELDADEX.RMS.Common.rhItem.Field.Department, rrTableColumnType.Integer));
            t.Columns.Add(new rrTableColumn("CategoryID", MELDADEX.RMS.Common.rhItem.Field.Category, rrTableColumnType.Integer));
            t.Columns.Add(new rrTableColumn("Inactive", MELDADEX.RMS.Common.rhItem.Field.Inactive, rrTableColumnType.Boolean));
            t.Columns.Add(new rrTableColumn("Price", MELDADEX.RMS.Common.rhItem.Field.Price, rrTableColumnType.Decimal));
            t.Columns.Add(new rrTableColumn("Cost", MELDADEX.RMS.Common.rhItem.Field.Cost, rrTableColumnType.Decimal));
            return t;
        }

        /// <summary>
        /// Fills the worksheet with the store items that meet the filter: itemSelected 0 (or null) all of them, 1 only those not
        /// linked to HQ yet. Reports progress and stops when the worker is cancelled.
        /// </summary>
        public void Calculate(object itemSelected, rrTableQuery filter, BackgroundWorker worker)
        {
            bool onlyUnlinked = itemSelected != null && !(itemSelected is bool && !(bool)itemSelected) && Convert.ToInt32(itemSelected) == 1;
            var storeItems = _scope.Select<borHQItem>(RecordMap.Of(typeof(borHQItem)).SelectSql + " ORDER BY A.ItemLookupCode");
            var hqItems = _hq == null ? new List<borHQItem>() : _hq.Select<borHQItem>(RecordMap.Of(typeof(borHQItem)).SelectSql);
            var rows = new List<borHQItemLink>();
            for (int i = 0; i < storeItems.Count; i++)
            {
                if (worker != null && worker.CancellationPending)
                    return;
                borHQItem item = storeItems[i];
                if ((!onlyUnlinked || item.HQID == 0) && (filter == null || filter.Filters.Matches(item)))
                {
                    HQItemLinkReference reference;
                    borHQItem hq = Match(item, hqItems, out reference);
                    rows.Add(new borHQItemLink(item, hq, reference));
                }
                if (worker != null && worker.WorkerReportsProgress)
                    worker.ReportProgress((i + 1) * 100 / storeItems.Count);
            }
            _list.RaiseListChangedEvents = false;
            _list.Clear();
            foreach (var r in rows)
                _list.Add(r);
            _list.RaiseListChangedEvents = true;
            MarkDuplicates();
            _list.ResetBindings();
        }

        private static borHQItem Match(borHQItem item, List<borHQItem> hqItems, out HQItemLinkReference reference)
        {
            borHQItem hq = item.HQID != 0 ? hqItems.FirstOrDefault(h => h.ID == item.HQID) : null;
            if (hq == null)
                hq = hqItems.FirstOrDefault(h => string.Equals(h.ItemLookupCode, item.ItemLookupCode, StringComparison.OrdinalIgnoreCase));
            if (hq != null)
            {
                reference = HQItemLinkReference.ItemLookupCode;
                return hq;
            }
            hq = string.IsNullOrEmpty(item.Description) ? null
                : hqItems.FirstOrDefault(h => string.Equals(h.Description, item.Description, StringComparison.CurrentCultureIgnoreCase));
            reference = hq == null ? HQItemLinkReference.None : HQItemLinkReference.Description;
            return hq;
        }

        private void MarkDuplicates()
        {
            var counts = _list.Where(r => r.HqItem != null).GroupBy(r => r.HqItem.ID).ToDictionary(g => g.Key, g => g.Count());
            foreach (var r in _list)
                r.Duplicate = r.HqItem != null && counts[r.HqItem.ID] > 1;
        }

        /// <summary>Matches typed HQ codes with the HQ items and marks duplicates; true when no HQ item is matched twice.</summary>
        public bool Validate()
        {
            foreach (var r in _list)
            {
                string current = r.HqItem == null ? string.Empty : r.HqItem.ItemLookupCode;
                if (string.Equals(r.HQItemLookupCode, current, StringComparison.OrdinalIgnoreCase))
                    continue;
                r.HqItem = string.IsNullOrEmpty(r.HQItemLookupCode) || _hq == null ? null
                    : _hq.Select<borHQItem>(RecordMap.Of(typeof(borHQItem)).SelectSql + " WHERE A.ItemLookupCode = @p0", r.HQItemLookupCode).FirstOrDefault();
                r.Reference = r.HqItem == null ? HQItemLinkReference.None : HQItemLinkReference.ItemLookupCode;
                if (r.HqItem == null)
                    r.HQItemLookupCode = string.Empty;
                if (r.HqItem == null && r.Action != HQItemLinkAction.None)
                    r.Action = HQItemLinkAction.None;
            }
            MarkDuplicates();
            _list.ResetBindings();
            return !_list.Any(r => r.Duplicate && r.Action != HQItemLinkAction.None);
        }

        /// <summary>
        /// Posts the rows' actions to the store database: Link sets the item's HQ link; Update also copies the HQ item's values;
        /// Create adds a new store item (code as typed) with the HQ item's values. False (nothing posted) when Validate finds duplicates.
        /// </summary>
        public bool Post()
        {
            if (!Validate())
                return false;
            foreach (var r in _list.Where(x => x.HqItem != null && x.Action != HQItemLinkAction.None).ToList())
            {
                borHQItem item = r.StoreItem;
                if (r.Action == HQItemLinkAction.Create)
                {
                    if (string.IsNullOrEmpty(r.ItemLookupCode))
                        throw new InvalidOperationException("A created item needs a lookup code.");
                    item = new borHQItem();
                    item.ItemLookupCode = r.ItemLookupCode;
                }
                if (r.Action == HQItemLinkAction.Create || r.Action == HQItemLinkAction.Update)
                {
                    borHQItem hq = r.HqItem;
                    item.ItemType = hq.ItemType;
                    item.Description = hq.Description;
                    item.SubDescription1 = hq.SubDescription1;
                    item.SubDescription2 = hq.SubDescription2;
                    item.SubDescription3 = hq.SubDescription3;
                    item.Inactive = hq.Inactive;
                    item.Price = hq.Price;
                    item.Cost = hq.Cost;
                    item.DepartmentID = hq.DepartmentID;
                    item.CategoryID = hq.CategoryID;
                }
                item.HQID = r.HqItem.ID;
                item.Scope = _scope;
                item.Save();
            }
            return true;
        }
    }
}
