// Stand-in for the host's RMS texts, field-name classes and hook types (MELDADEX.RMS.Common), written for this module.
using System;
using System.Linq;
using System.Text;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.RMS.BO;

namespace MELDADEX.RMS.Common
{
    /// <summary>RMS texts. There is no text table: a key's text is the key itself.</summary>
    public static class ResRmsText
    {
        public static string Text(string key)
        {
            return key ?? string.Empty;
        }
    }

    /// <summary>Option texts of enums: the members' texts in order, separated by '|' (as FormOptionText reads them).</summary>
    internal static class OptionText
    {
        /// <summary>The members' names; with words, "NonInventory" reads "Non Inventory".</summary>
        internal static string Of(Type enumType, bool words)
        {
            return string.Join("|", Enum.GetNames(enumType).Select(n => words ? Words(n) : n));
        }

        internal static string Words(string name)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_')
                {
                    sb.Append(' ');
                    continue;
                }
                if (i > 0 && char.IsUpper(c) && !char.IsUpper(name[i - 1]) && name[i - 1] != '_')
                    sb.Append(' ');
                sb.Append(c);
            }
            return sb.ToString();
        }
    }

    /// <summary>Field captions and option texts of items.</summary>
    public static class rhItem
    {
        public static class Field
        {
            public const string ItemLookupCode = "ItemLookupCode";
            public const string ItemType = "ItemType";
            public const string Description = "Description";
            public const string SubDescription1 = "SubDescription1";
            public const string SubDescription2 = "SubDescription2";
            public const string SubDescription3 = "SubDescription3";
            public const string Inactive = "Inactive";
            public const string Cost = "Cost";
            public const string ReplacementCost = "ReplacementCost";
            public const string Price = "Price";
            public const string PriceA = "PriceA";
            public const string PriceB = "PriceB";
            public const string PriceC = "PriceC";
            public const string SalePrice = "SalePrice";
            public const string PriceLowerBound = "PriceLowerBound";
            public const string PriceUpperBound = "PriceUpperBound";
            public const string Department = "Department";
            public const string Category = "Category";
        }

        public static class Option
        {
            public static class Text
            {
                /// <summary>Texts of ItemType's members; words: spaced words.</summary>
                public static string ItemType(bool words)
                {
                    return OptionText.Of(typeof(MELDADEX.APP.Core.Shared.Contracts.ItemType), words);
                }

                /// <summary>Texts of ItemCommissionMode's members; words: spaced words.</summary>
                public static string CommissionMode(bool words)
                {
                    return OptionText.Of(typeof(ItemCommissionMode), words);
                }
            }

            public static class Value
            {
                /// <summary>The text of one item type.</summary>
                public static string ItemType(MELDADEX.APP.Core.Shared.Contracts.ItemType value)
                {
                    return OptionText.Words(value.ToString());
                }
            }
        }
    }

    /// <summary>Option texts of item classes.</summary>
    public static class rhItemClass
    {
        public static class Option
        {
            public static class Text
            {
                public static string ClassType(bool words)
                {
                    return OptionText.Of(typeof(ItemClassType), words);
                }
            }
        }
    }

    /// <summary>Option texts of schedules.</summary>
    public static class rhSchedule
    {
        public static class Option
        {
            public static class Text
            {
                public static string Increment(bool words)
                {
                    return OptionText.Of(typeof(ScheduleIncrement), words);
                }
            }
        }
    }

    /// <summary>Field captions of account types.</summary>
    public static class rhAccountType
    {
        public static class Field
        {
            public const string ID = "ID";
            public const string Code = "Code";
            public const string Description = "Description";
            public const string DateDueType = "DateDueType";
            public const string GracePeriod = "GracePeriod";
            public const string MinimumFinanceCharge = "MinimumFinanceCharge";
            public const string AnnualInterestRate = "AnnualInterestRate";
            public const string ApplyFinanceChargesOnFinanceCharges = "ApplyFinanceChargesOnFinanceCharges";
            public const string MinimumPayment = "MinimumPayment";
            public const string HQID = "HQID";
        }
    }

    /// <summary>Field captions and option texts of users (cashiers).</summary>
    public static class rhCashiers
    {
        public static class Field
        {
            public const string Number = "Number";
        }

        public static class Option
        {
            public static class Text
            {
                /// <summary>Texts of DrawerNumber's members; words: spaced words.</summary>
                public static string CashDrawerNumber(bool words)
                {
                    return OptionText.Of(typeof(DrawerNumber), words);
                }
            }
        }
    }

    /// <summary>Field captions of a user (cashier).</summary>
    public static class rhCashier
    {
        public static class Field
        {
            public const string Number = "Number";
        }
    }

    /// <summary>Field captions of lookup records.</summary>
    public static class rhSysLookup
    {
        public static class Field
        {
            public const string Code = "Code";
            public const string Name = "Name";
        }
    }

    /// <summary>Field captions of logins.</summary>
    public static class rhLogin
    {
        public static class Field
        {
            public const string Indirect = "Indirect";
        }
    }

    /// <summary>Field captions of a user's login link.</summary>
    public static class rhLoginAlias
    {
        public static class Field
        {
            public const string LoginID = "LoginID";
        }
    }

    /// <summary>Field captions of contacts.</summary>
    public static class rhSysContact
    {
        public static class Field
        {
            public const string Name = "Name";
        }
    }

    /// <summary>Field captions of addresses.</summary>
    public static class rhSysAddress
    {
        public static class Field
        {
            public const string Phone = "Phone";
            public const string EMail = "EMail";
        }
    }

    /// <summary>Points where the host may call a POS add-in.</summary>
    public enum RmsHookTypeEnum
    {
        None = 0
    }

    /// <summary>A button an add-in defines on the POS screen.</summary>
    public class RmsCustomButton
    {
    }
}

namespace MELDADEX.RMS.BO
{
    /// <summary>How an item's commission is computed.</summary>
    public enum ItemCommissionMode
    {
        None = 0,
        FixedAmount = 1,
        PercentOfProfit = 2,
        PercentOfSale = 3
    }

    /// <summary>Kind of sale price of an item (the last, "bonus buy", is not offered from RMS number 3 on).</summary>
    public enum ItemSaleType
    {
        None = 0,
        Always = 1,
        Scheduled = 2,
        BonusBuy = 3
    }
}
