// Stand-in for the host's lookup list business objects: suppliers, item messages, item classes, items, customers, card tokens (MELDADEX.RMS.BO), written for this module.
using System;
using System.Collections.Generic;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>A supplier.</summary>
    [DbTable("Supplier")]
    public class borSupplierBase : RmsRecord, ILookupable, IRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string Code { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Name { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Contact { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Address1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Address2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string City { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string State { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Zip { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Country { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string PhoneNumber { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string EMail { get { return Get<string>(); } set { Set(value); } }
        [DbField] public DateTime LastUpdated { get { return Get<DateTime>(); } set { Set(value); } }
    }

    public class boSupplierList : RmsList<borSupplierBase>
    {
        public boSupplierList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.Code"; } }
    }

    /// <summary>A message printed with an item.</summary>
    [DbTable("ItemMessage")]
    public class borItemMessage : RmsRecord, ILookupable, IRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string Title { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Message { get { return Get<string>(); } set { Set(value); } }
    }

    public class boItemMessageList : RmsList<borItemMessage>
    {
        public boItemMessageList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.Title"; } }
    }

    /// <summary>Kind of item class.</summary>
    public enum ItemClassType
    {
        Inventory = 0,
        Matrix = 1
    }

    /// <summary>An item class (a matrix of items along up to three dimensions).</summary>
    [DbTable("ItemClass")]
    public class borItemClassBase : RmsRecord, ILookupable, IRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string ItemLookupCode { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public ItemClassType ClassType { get { return Get<ItemClassType>(); } set { Set(value); } }
        [DbField] public int Dimensions { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string Title1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Title2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Title3 { get { return Get<string>(); } set { Set(value); } }
    }

    public class boItemClassList : RmsList<borItemClassBase>
    {
        public boItemClassList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.ItemLookupCode"; } }
    }

    /// <summary>An item as the item lookup shows it.</summary>
    [DbTable("Item")]
    public class borItemBase : RmsRecord, ILookupable, IRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string ItemLookupCode { get { return Get<string>(); } set { Set(value); } }
        [DbField] public ItemType ItemType { get { return Get<ItemType>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SubDescription3 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string BinLocation { get { return Get<string>(); } set { Set(value); } }
        [DbField] public bool Inactive { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public decimal Price { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal Cost { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal Quantity { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public DateTime LastUpdated { get { return Get<DateTime>(); } set { Set(value); } }
    }

    public class boItemList : RmsList<borItemBase>
    {
        public boItemList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.ItemLookupCode"; } }
    }

    /// <summary>A customer as the customer lookup shows it.</summary>
    [DbTable("Customer")]
    public class borCustomerBase : RmsRecord, ILookupable, IRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public string AccountNumber { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Title { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string FirstName { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string LastName { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Company { get { return Get<string>(); } set { Set(value); } }
        [DbField] public decimal CreditLimit { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal AccountBalance { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public string Address1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Address2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string City { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string State { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Zip { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Country { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string PhoneNumber { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string EMail { get { return Get<string>(); } set { Set(value); } }
        [DbField] public DateTime LastUpdated { get { return Get<DateTime>(); } set { Set(value); } }
    }

    /// <summary>A customer row of the customer list, with its global flag and custom fields.</summary>
    public class borCustomerList : borCustomerBase
    {
        [DbField] public bool GlobalCustomer { get { return Get<bool>(); } set { Set(value); } }
        /// <summary>The number the database gave the customer (the same as ID here).</summary>
        public int AutoID { get { return ID; } }
        [DbField] public string CustomText1 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string CustomText2 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string CustomText3 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string CustomText4 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string CustomText5 { get { return Get<string>(); } set { Set(value); } }
        [DbField] public decimal CustomNumber1 { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal CustomNumber2 { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal CustomNumber3 { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal CustomNumber4 { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal CustomNumber5 { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public DateTime? CustomDate1 { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public DateTime? CustomDate2 { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public DateTime? CustomDate3 { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public DateTime? CustomDate4 { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public DateTime? CustomDate5 { get { return Get<DateTime?>(); } set { Set(value); } }
    }

    public class boCustomerList : RmsList<borCustomerList>
    {
        public boCustomerList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.AccountNumber"; } }
    }

    /// <summary>A stored card token of a payment profile.</summary>
    [DbTable("Token")]
    public class borTokenListBase : RmsRecord, ILookupable, IRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public int ProfileID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string AccountNumber { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string CardNumber { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string CardType { get { return Get<string>(); } set { Set(value); } }
        [DbField] public int CardTypeId { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int TokenType { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string ExpDate { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string FirstName { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string LastName { get { return Get<string>(); } set { Set(value); } }
        [DbField] public DateTime? TranDate { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public string Store { get { return Get<string>(); } set { Set(value); } }
        [DbField] public bool IsDefault { get { return Get<bool>(); } set { Set(value); } }
    }

    public class boTokenList : RmsList<borTokenListBase>
    {
        public boTokenList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.AccountNumber, A.CardNumber"; } }
    }
}
