// Stand-in for the host's account type business objects (MELDADEX.RMS.BO), written for this module.
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public enum borAccountTypeEditMode
    {
        Card
    }

    /// <summary>An account type as the list shows it. DateDueType: 1 = days after the closing date, 2 = days after the invoice date.</summary>
    [DbTable("AccountType")]
    public class borAccountTypeBase : RmsRecord, ILookupable
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public int HQID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string Code { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public int DateDueType { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int GracePeriod { get { return Get<int>(); } set { Set(value); } }
        [DbField] public decimal MinimumFinanceCharge { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal AnnualInterestRate { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public bool ApplyFinanceChargesOnFinanceCharges { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public decimal MinimumPayment { get { return Get<decimal>(); } set { Set(value); } }
    }

    /// <summary>An account type being edited.</summary>
    public class borAccountTypeEdit : borAccountTypeBase
    {
        internal borAccountTypeEdit() { }

        /// <summary>Checks the values, then inserts or updates the account type.</summary>
        public bool Update()
        {
            if (string.IsNullOrEmpty(Description))
                throw new InvalidOperationException("An account type needs a description.");
            if (MinimumPayment < 0 || MinimumFinanceCharge < 0 || AnnualInterestRate < 0 || GracePeriod < 0)
                throw new InvalidOperationException("Amounts, rate and days of an account type cannot be negative.");
            Save();
            return true;
        }
    }

    public class boAccountType : RmsEdit<borAccountTypeEdit>
    {
        public boAccountType(BusinessContext context) : base(context) { }

        protected override string RightKey { get { return ManagerRights.Setup.Customer.AccountReceivable.KEY; } }

        /// <summary>A new account type: due a number of days after the invoice date.</summary>
        public borAccountTypeEdit Init()
        {
            var r = NewRecord();
            r.DateDueType = 2;
            return Initial(r);
        }

        public borAccountTypeEdit Edit(int id, borAccountTypeEditMode mode)
        {
            return LoadRecord(id);
        }

        public borAccountTypeEdit Copy(int id, borAccountTypeEditMode mode)
        {
            return CopyRecord(id);
        }
    }

    public class boAccountTypeList : RmsList<borAccountTypeBase>
    {
        public boAccountTypeList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.Description"; } }
    }
}
