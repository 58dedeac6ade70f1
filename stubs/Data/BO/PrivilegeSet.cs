// Stand-in for the host's cashier privilege options (MELDADEX.RMS.BO), written for this module.
using System;
using System.Collections.Generic;

namespace MELDADEX.RMS.BO
{
    /// <summary>
    /// The privileges of a cashier, one flag per bit of Privileges; bit n is the privilege of value n in UserPrivilegesEnum.
    /// </summary>
    public class PrivilegeSet
    {
        internal static readonly string[] Names =
        {
            "Allowed_ToViewCostInformation", "Allowed_ToReviewPrintedJournals", "Allowed_ToExitPOS", "Allowed_ToViewSalesGraphs",
            "Allowed_ToGenerateXReports", "Allowed_ToEditTimeClockEntries", "Allowed_ToViewOthersTimeClockEntries",
            "Allowed_ToEnterOpeningAmounts", "Allowed_ToEnterClosingAmounts", "Manager_Rights", "Allowed_ToAccessPricing",
            "Allowed_ToChangeTaxStatus", "Allowed_ToPerformNoSales", "Allowed_ToPerformDropsAndPayOuts", "Allowed_ToPutTransactionsOnHold",
            "Allowed_ToPerformCloseouts", "Administrator_Rights", "Allowed_ToGenerateZAndZZReports", "Allowed_ToDeleteEntriesFromTransactions",
            "AllowedToViewAndEditAllCustomers", "Allowed_ToPostEmptyTransactions", "Allowed_ToSellToEmployeesWithDiscounts",
            "Allowed_ToAbortTransaction"
        };

        private int _bits;
        private readonly Action<int> _changed;

        internal PrivilegeSet(int privileges, Action<int> changed = null)
        {
            _bits = privileges;
            _changed = changed;
        }

        /// <summary>All flags packed in one number.</summary>
        public int Privileges { get { return _bits; } }

        internal bool this[string name]
        {
            get { return Bit(Array.IndexOf(Names, name)); }
            set { Bit(Array.IndexOf(Names, name), value); }
        }

        private bool Bit(int n)
        {
            return (_bits & (1 << n)) != 0;
        }

        private void Bit(int n, bool value)
        {
            int bits = value ? _bits | (1 << n) : _bits & ~(1 << n);
            if (bits == _bits)
                return;
            _bits = bits;
            if (_changed != null)
                _changed(_bits);
        }

        public bool Allowed_ToViewCostInformation { get { return Bit(0); } set { Bit(0, value); } }
        public bool Allowed_ToReviewPrintedJournals { get { return Bit(1); } set { Bit(1, value); } }
        public bool Allowed_ToExitPOS { get { return Bit(2); } set { Bit(2, value); } }
        public bool Allowed_ToViewSalesGraphs { get { return Bit(3); } set { Bit(3, value); } }
        public bool Allowed_ToGenerateXReports { get { return Bit(4); } set { Bit(4, value); } }
        public bool Allowed_ToEditTimeClockEntries { get { return Bit(5); } set { Bit(5, value); } }
        public bool Allowed_ToViewOthersTimeClockEntries { get { return Bit(6); } set { Bit(6, value); } }
        public bool Allowed_ToEnterOpeningAmounts { get { return Bit(7); } set { Bit(7, value); } }
        public bool Allowed_ToEnterClosingAmounts { get { return Bit(8); } set { Bit(8, value); } }
        public bool Manager_Rights { get { return Bit(9); } set { Bit(9, value); } }
        public bool Allowed_ToAccessPricing { get { return Bit(10); } set { Bit(10, value); } }
        public bool Allowed_ToChangeTaxStatus { get { return Bit(11); } set { Bit(11, value); } }
        public bool Allowed_ToPerformNoSales { get { return Bit(12); } set { Bit(12, value); } }
        public bool Allowed_ToPerformDropsAndPayOuts { get { return Bit(13); } set { Bit(13, value); } }
        public bool Allowed_ToPutTransactionsOnHold { get { return Bit(14); } set { Bit(14, value); } }
        public bool Allowed_ToPerformCloseouts { get { return Bit(15); } set { Bit(15, value); } }
        public bool Administrator_Rights { get { return Bit(16); } set { Bit(16, value); } }
        public bool Allowed_ToGenerateZAndZZReports { get { return Bit(17); } set { Bit(17, value); } }
        public bool Allowed_ToDeleteEntriesFromTransactions { get { return Bit(18); } set { Bit(18, value); } }
        public bool AllowedToViewAndEditAllCustomers { get { return Bit(19); } set { Bit(19, value); } }
        public bool Allowed_ToPostEmptyTransactions { get { return Bit(20); } set { Bit(20, value); } }
        public bool Allowed_ToSellToEmployeesWithDiscounts { get { return Bit(21); } set { Bit(21, value); } }
        public bool Allowed_ToAbortTransaction { get { return Bit(22); } set { Bit(22, value); } }
    }
}
