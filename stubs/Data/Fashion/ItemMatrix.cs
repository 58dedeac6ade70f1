// Stand-in for the host's item matrix business objects (MELDADEX.Fashion.BO), written for this module.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.Fashion.Common;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;

namespace MELDADEX.Fashion.BO
{
    /// <summary>Rounds a price the store's way.</summary>
    public delegate decimal PriceRoundHandler(decimal price);

    /// <summary>Rounds formula results as the matrix asks.</summary>
    internal static class FormulaMath
    {
        internal static decimal Apply(decimal baseValue, rrFormulaOperator oper, decimal value)
        {
            switch (oper)
            {
                case rrFormulaOperator.Add: return baseValue + value;
                case rrFormulaOperator.Subtract: return baseValue - value;
                case rrFormulaOperator.Multiply: return baseValue * value;
                default:
                    if (value == 0)
                        throw new DivideByZeroException("A formula cannot divide by zero.");
                    return baseValue / value;
            }
        }

        internal static decimal Round(decimal v, rrFormulaRounding rounding, PriceRoundHandler priceRound)
        {
            switch (rounding)
            {
                case rrFormulaRounding.PriceRounding: return priceRound != null ? priceRound(v) : Math.Round(v, 2, MidpointRounding.AwayFromZero);
                case rrFormulaRounding.WholeNumber: return Math.Round(v, 0, MidpointRounding.AwayFromZero);
                case rrFormulaRounding.TwoDecimals: return Math.Round(v, 2, MidpointRounding.AwayFromZero);
                default: return v;
            }
        }

        /// <summary>Sets a public property by name, converting the value to its type.</summary>
        internal static void SetProperty(object target, string property, object value)
        {
            PropertyInfo p = target.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance);
            if (p == null || !p.CanWrite || p.GetSetMethod() == null)
                throw new ArgumentException("There is no field " + property + " to change.", "property");
            p.SetValue(target, DbValue.To(value, p.PropertyType), null);
        }

        internal static decimal GetNumber(object target, string property)
        {
            PropertyInfo p = target.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance);
            if (p == null)
                throw new ArgumentException("There is no field " + property + ".", "property");
            return Convert.ToDecimal(p.GetValue(target, null));
        }
    }

    /// <summary>One item of a matrix, with its dimension values, as the matrix grid edits it.</summary>
    [DbTable("Item", Select = "SELECT A.*, C.ItemClassID, C.Detail1, C.Detail2, C.Detail3, S.Code AS SupplierCode, M.Title AS MessageCode "
        + "FROM Item A JOIN ItemClassComponent C ON C.ItemID = A.ID LEFT JOIN Supplier S ON S.ID = A.SupplierID "
        + "LEFT JOIN ItemMessage M ON M.ID = A.MessageID")]
    public class borItemMatrixIE : RmsRecord, IRecord
    {
        private string _savedDetails;
        private string _savedSupplierCode;

        internal boaItemMatrixIE Owner { get; set; }

        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public int ItemClassID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public string Detail1 { get { return Get<string>(); } set { Set(value); } }
        [DbField(Joined = true)] public string Detail2 { get { return Get<string>(); } set { Set(value); } }
        [DbField(Joined = true)] public string Detail3 { get { return Get<string>(); } set { Set(value); } }
        /// <summary>Code of the item's supplier; typing a code links the supplier of that code when the item is saved.</summary>
        [DbField(Joined = true)] public string SupplierCode { get { return Get<string>(); } set { Set(value); } }
        /// <summary>Title of the item's message.</summary>
        [DbField(Joined = true)] public string MessageCode { get { return Get<string>(); } internal set { Set(value); } }
        [DbField] public string ItemLookupCode { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public decimal Quantity { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal QuantityCommitted { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal Cost { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal ReplacementCost { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal Price { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal PriceA { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal PriceB { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal PriceC { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal SalePrice { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public ItemSaleType SaleType { get { return Get<ItemSaleType>(); } set { Set(value); } }
        [DbField] public DateTime? SaleStartDate { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public DateTime? SaleEndDate { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public int SaleScheduleID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public decimal PriceLowerBound { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal PriceUpperBound { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public ItemType ItemType { get { return Get<ItemType>(); } set { Set(value); } }
        [DbField] public string SubDescription1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription3 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public int BarcodeFormat { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string ExtendedDescription { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string UnitOfMeasure { get { return Get<string>(); } set { Set(value); } }
        [DbField] public int DepartmentID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int CategoryID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int TaxID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int SupplierID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int MessageID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public decimal ReorderPoint { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal RestockLevel { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public string BinLocation { get { return Get<string>(); } set { Set(value); } }
        [DbField] public decimal Weight { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal TareWeight { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal TareWeightPercent { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public int QuantityDiscountID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public ItemCommissionMode CommissionMode { get { return Get<ItemCommissionMode>(); } set { Set(value); } }
        [DbField] public decimal CommissionAmount { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal CommissionMaximum { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal CommissionPercentProfit { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal CommissionPercentSale { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public bool PriceMustBeEntered { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public bool QuantityEntryNotAllowed { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public bool FoodStampable { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public bool ItemNotDiscountable { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public bool WebItem { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public bool DoNotOrder { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public bool Inactive { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public string PictureName { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Notes { get { return Get<string>(); } set { Set(value); } }
        [DbField] public DateTime? LastReceived { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public DateTime? LastSold { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public DateTime LastUpdated { get { return Get<DateTime>(); } set { Set(value); } }

        private string Details { get { return Detail1 + "\u0001" + Detail2 + "\u0001" + Detail3; } }

        internal void TakeSnapshot()
        {
            _savedDetails = Details;
            _savedSupplierCode = SupplierCode;
        }

        public override bool HasChanges()
        {
            return base.HasChanges() || Details != _savedDetails || SupplierCode != _savedSupplierCode;
        }

        /// <summary>Links the item to the supplier.</summary>
        public void SetSupplier(borSupplierBase supplier)
        {
            SupplierID = supplier == null ? 0 : supplier.ID;
            SupplierCode = supplier == null ? string.Empty : supplier.Code;
            _savedSupplierCode = SupplierCode;
        }

        /// <summary>Gives the item the message.</summary>
        public void SetMessage(borItemMessage message)
        {
            MessageID = message == null ? 0 : message.ID;
            MessageCode = message == null ? string.Empty : message.Title;
        }

        /// <summary>Sets the field to the value (converted to the field's type); a message title gives the item that message.</summary>
        public void UpdateByValue(string property, object value)
        {
            if (property == "MessageCode")
            {
                string title = Convert.ToString(value);
                object id = string.IsNullOrEmpty(title) ? null : Scope.Scalar("SELECT ID FROM ItemMessage WHERE Title = @p0", title);
                MessageID = id == null ? 0 : Convert.ToInt32(id);
                MessageCode = id == null ? string.Empty : title;
                return;
            }
            FormulaMath.SetProperty(this, property, value);
        }

        /// <summary>Sets the field to (base field) oper value, rounded as the matrix's RoundingMethod says.</summary>
        public void UpdateByFormula(string property, string baseprop, rrFormulaOperator oper, decimal value)
        {
            decimal result = FormulaMath.Apply(FormulaMath.GetNumber(this, baseprop), oper, value);
            var owner = Owner;
            result = FormulaMath.Round(result, owner == null ? rrFormulaRounding.DontRound : owner.RoundingMethod,
                owner == null ? null : owner.PriceRound);
            FormulaMath.SetProperty(this, property, result);
        }

        /// <summary>Saves the item row and its dimension values.</summary>
        internal void SaveItem()
        {
            if (SupplierCode != _savedSupplierCode)
            {
                if (string.IsNullOrEmpty(SupplierCode))
                    SupplierID = 0;
                else
                {
                    object id = Scope.Scalar("SELECT ID FROM Supplier WHERE Code = @p0", SupplierCode);
                    if (id == null)
                        throw new InvalidOperationException("There is no supplier with the code " + SupplierCode + ".");
                    SupplierID = Convert.ToInt32(id);
                }
            }
            if (string.IsNullOrEmpty(ItemLookupCode))
                throw new InvalidOperationException("An item needs a lookup code.");
            Save();
            Scope.Execute("UPDATE ItemClassComponent SET Detail1 = @p0, Detail2 = @p1, Detail3 = @p2 WHERE ItemID = @p3 AND ItemClassID = @p4",
                Detail1, Detail2, Detail3, ID, ItemClassID);
            TakeSnapshot();
        }
    }

    /// <summary>The items of a matrix, bindable to the grid.</summary>
    public class boaItemMatrixIEItems
    {
        private readonly BindingList<borItemMatrixIE> _list;

        internal boaItemMatrixIEItems(IEnumerable<borItemMatrixIE> items)
        {
            _list = new BindingList<borItemMatrixIE>(items.ToList());
            _list.AllowNew = false;
        }

        public BindingList<borItemMatrixIE> List { get { return _list; } }
    }

    /// <summary>A matrix (item class) with its items.</summary>
    [DbTable("ItemClass")]
    public class boaItemMatrixIE : RmsRecord
    {
        private boaItemMatrixIEItems _items;

        internal boItemMatrixIE Owner { get; set; }

        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string ItemLookupCode { get { return Get<string>(); } internal set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } internal set { Set(value); } }
        [DbField] public int Dimensions { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string Title1 { get { return Get<string>(); } internal set { Set(value); } }
        [DbField] public string Title2 { get { return Get<string>(); } internal set { Set(value); } }
        [DbField] public string Title3 { get { return Get<string>(); } internal set { Set(value); } }

        public boaItemMatrixIEItems Items
        {
            get
            {
                if (_items == null)
                {
                    var items = Scope.Select<borItemMatrixIE>(RecordMap.Of(typeof(borItemMatrixIE)).SelectSql
                        + " WHERE C.ItemClassID = @p0 ORDER BY C.Detail1, C.Detail2, C.Detail3, A.ItemLookupCode", ID);
                    foreach (var i in items)
                    {
                        i.Owner = this;
                        i.TakeSnapshot();
                    }
                    _items = new boaItemMatrixIEItems(items);
                }
                return _items;
            }
        }

        internal rrFormulaRounding RoundingMethod { get { return Owner == null ? rrFormulaRounding.DontRound : Owner.RoundingMethod; } }

        internal PriceRoundHandler PriceRound { get { return Owner == null ? null : Owner.PriceRound; } }

        /// <summary>Whether an item of the matrix changed.</summary>
        public override bool HasChanges()
        {
            return _items != null && _items.List.Any(i => i.HasChanges());
        }

        /// <summary>Whether there is something to send to HQ: an item changed.</summary>
        public bool PrepareHQWksh()
        {
            return HasChanges();
        }

        /// <summary>
        /// Saves the changed items. mode (HQ): 0 update the items only, 1 create a worksheet, 2 create and approve it; a store
        /// database has no HQ worksheets, so every mode updates the items. The number of items saved.
        /// </summary>
        public int Update(int mode)
        {
            if (mode < 0 || mode > 2)
                throw new ArgumentOutOfRangeException("mode");
            if (_items == null)
                return 0;
            int n = 0;
            foreach (var item in _items.List)
            {
                if (item.HasChanges())
                {
                    item.SaveItem();
                    n++;
                }
            }
            return n;
        }
    }

    /// <summary>Opens matrices for the matrix editor.</summary>
    public class boItemMatrixIE
    {
        private readonly BusinessContext _context;
        private readonly RmsScope _scope;
        private ContextHelperRms _ch;

        public boItemMatrixIE(BusinessContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            _context = context;
            _scope = RmsData.ScopeOf(context);
            RoundingMethod = rrFormulaRounding.DontRound;
        }

        public ContextHelperRms CH { get { return _ch ?? (_ch = new ContextHelperRms(_context)); } }

        /// <summary>The store's price rounding (used by formulas rounded that way).</summary>
        public PriceRoundHandler PriceRound { get; set; }

        /// <summary>How formula results are rounded.</summary>
        public rrFormulaRounding RoundingMethod { get; set; }

        /// <summary>The matrix with this ID and its items, or null.</summary>
        public boaItemMatrixIE Get(int id)
        {
            var m = _scope.Load<boaItemMatrixIE>(id);
            if (m != null)
                m.Owner = this;
            return m;
        }
    }
}
