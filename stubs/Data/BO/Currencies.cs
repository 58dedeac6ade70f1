// Stand-in for the host's currency business objects (MELDADEX.RMS.BO), written for this module.
using System;
using System.Globalization;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public enum borCurrenciesEditMode
    {
        Current
    }

    /// <summary>A currency as the list shows it.</summary>
    [DbTable("Currency")]
    public class borCurrenciesBase : RmsRecord, ILookupable
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public int HQID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public string Code { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Description { get { return Get<string>(); } set { Set(value); } }
        [DbField] public double ExchangeRate { get { return Get<double>(); } set { Set(value); } }
        [DbField] public double ConversionRate { get { return Get<double>(); } set { Set(value); } }
        /// <summary>Culture LCID of the currency's format; -2 for the euro.</summary>
        [DbField] public int LocaleID { get { return Get<int>(); } set { Set(value); } }

        public string ExchangeRateStr { get { return ExchangeRate.ToString("0.##########", CultureInfo.CurrentCulture); } }
        public string ConversionRateStr { get { return ConversionRate.ToString("0.##########", CultureInfo.CurrentCulture); } }
    }

    /// <summary>A currency being edited.</summary>
    public class borCurrenciesEdit : borCurrenciesBase
    {
        internal borCurrenciesEdit() { }

        /// <summary>Inserts or updates the currency.</summary>
        public bool Update()
        {
            if (string.IsNullOrEmpty(Description))
                throw new InvalidOperationException("A currency needs a description.");
            Save();
            return true;
        }
    }

    public class boCurrencies : RmsEdit<borCurrenciesEdit>
    {
        public boCurrencies(BusinessContext context) : base(context) { }

        protected override string RightKey { get { return ManagerRights.Setup.Financial.MERCH_CURRENCIES; } }

        /// <summary>A new currency: rates 1, the current culture's locale.</summary>
        public borCurrenciesEdit Init()
        {
            var r = NewRecord();
            r.ExchangeRate = 1;
            r.ConversionRate = 1;
            r.LocaleID = CultureInfo.CurrentCulture.LCID;
            return Initial(r);
        }

        public borCurrenciesEdit Edit(int id, borCurrenciesEditMode mode)
        {
            return LoadRecord(id);
        }

        public borCurrenciesEdit Copy(int id, borCurrenciesEditMode mode)
        {
            return CopyRecord(id);
        }
    }

    public class boCurrenciesList : RmsList<borCurrenciesBase>
    {
        public boCurrenciesList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.Description"; } }
    }
}
