// Stand-in for the host's fashion texts and shared types (MELDADEX.Fashion.Common), written for this module.
using System;
using System.Data;

namespace MELDADEX.Fashion.Common
{
    /// <summary>Fashion texts. There is no text table: a key's text is the key itself.</summary>
    public static class ResFashionText
    {
        public static string Text(string key)
        {
            return key ?? string.Empty;
        }
    }

    /// <summary>Operator of a price formula: target = base (operator) value.</summary>
    public enum rrFormulaOperator
    {
        Add,
        Subtract,
        Multiply,
        Divide
    }

    /// <summary>Rounding of a formula's result: none, the store's price rounding, whole units, or two decimals.</summary>
    public enum rrFormulaRounding
    {
        DontRound,
        PriceRounding,
        WholeNumber,
        TwoDecimals
    }

    /// <summary>Applies a formula to the rows (mode 0: all rows shown, otherwise the active row).</summary>
    public delegate void CalcFormulaHandler(string property, string baseprop, rrFormulaOperator oper, rrFormulaRounding round, decimal value, int mode);

    /// <summary>Lists shown in previews of items.</summary>
    public static class PreviewData
    {
        private static readonly string[] Barcodes = { "None", "UPC-A", "UPC-E", "EAN-13", "EAN-8", "Code 39", "Code 128", "Interleaved 2 of 5" };

        /// <summary>Barcode formats: row n (column Description) is format number n.</summary>
        public static DataTable BarcodeType
        {
            get
            {
                var t = new DataTable("BarcodeType");
                t.Columns.Add("ID", typeof(int));
                t.Columns.Add("Description", typeof(string));
                for (int i = 0; i < Barcodes.Length; i++)
                    t.Rows.Add(i, Barcodes[i]);
                return t;
            }
        }
    }

    /// <summary>A token the code mask editor offers: its mask letter(s) and what it stands for.</summary>
    public class rrMaskTokenBase
    {
        public rrMaskTokenBase(string mask, string description, int length)
        {
            Mask = mask;
            Description = description;
            Length = length;
        }

        public string Mask { get; private set; }
        public string Description { get; private set; }
        /// <summary>Default number of characters of the token in a code.</summary>
        public int Length { get; private set; }
    }

    /// <summary>What to do with a store item in the HQ item link worksheet.</summary>
    public enum HQItemLinkAction
    {
        None,
        Link,
        Create,
        Update
    }

    /// <summary>How a store item was matched with an HQ item.</summary>
    public enum HQItemLinkReference
    {
        None,
        ItemLookupCode,
        Description
    }

    /// <summary>Field captions and option texts of the HQ item link worksheet.</summary>
    public static class rhHQItemLink
    {
        public static class Field
        {
            public const string Action = "Action";
            public const string Reference = "Reference";
            public const string Duplicate = "Duplicate";
        }

        public static class Option
        {
            public static class Text
            {
                public static string Action(bool words)
                {
                    return MELDADEX.RMS.Common.OptionText.Of(typeof(HQItemLinkAction), words);
                }

                public static string Reference(bool words)
                {
                    return MELDADEX.RMS.Common.OptionText.Of(typeof(HQItemLinkReference), words);
                }
            }
        }
    }
}

namespace MELDADEX.Fashion.DB
{
    /// <summary>Names the fashion data-access namespace (the fashion objects use MELDADEX.RMS.DB).</summary>
    internal static class FashionDbInfo
    {
        internal const string Name = "MELDADEX.Fashion.DB";
    }
}
