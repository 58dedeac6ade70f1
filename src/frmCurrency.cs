/*
 * Edits one currency record (description, code, conversion rate, exchange rate and locale) on top
 * of the shared card form. InitRecord loads a new, copied or existing record into BOR, and
 * SaveRecord writes it back. Description, code and locale reach BOR through bindings on recSource;
 * the two rate boxes are unbound, so InitRecord fills them and SaveRecord copies them back by
 * hand. The rates are kept as reciprocals: a focused edit in either box rewrites the other, and
 * each handler first detaches the other box's ValueChanged handler so the two cannot feed each
 * other. The Examples group shows a sample amount and its converted value, formatted with the
 * culture chosen in the locale list that Locale fills once in the constructor.
 */
using MELDADEX.RMS.BO;
using MELDADEX.RMS.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using MELDADEX.RMSPOP.DB;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.Common;
using MELDADEX.Store.DAL;
using MELDADEX.APP.Forms;


namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Card form for a single currency; BOR holds the record being shown, and the rate text boxes
    /// and example labels are kept in step by the event handlers below.
    /// </summary>
    public class frmCurrency : MELDADEX.APP.Forms.frmBaseCardRec
    {
        /// <summary>
        /// Assigned to FormID in the context constructor.
        /// </summary>
        public const int FORM_ID = 941000133;
        public const int NUMBER_OF_DIGITS = 13;
        private readonly ModuleContext CTX;
        /// <summary>
        /// Business object that creates, copies and opens currency records for this form's context.
        /// </summary>
        private readonly boCurrencies BO;
        /// <summary>
        /// Record currently on the form; null until InitRecord succeeds, which RecordID and
        /// HasChanges both allow for.
        /// </summary>
        private borCurrenciesEdit BOR;

        #region Resource Conastants
        const string RES_PREFIX = "FRM_CURRENCIES_";
        #endregion

        bool flgRateChange = false;
        private string unitValue;
        private double rate;
        private string scaleValue;
        private int LocaleID;
        /// <summary>
        /// Culture used to format the converted example amount in label4; rebuilt from the locale
        /// list's value by each handler that refreshes the example.
        /// </summary>
        private System.Globalization.CultureInfo myCIintl;

        /// <summary>
        /// Rights key for the financial currency setup entry.
        /// </summary>
        protected override string GetManagerRightKey
        {
            get
            {
                return ManagerRights.Setup.Financial.MERCH_CURRENCIES;
            }
        }
        /// <summary>
        /// Set by SetValues when the exchange rate is typed; SaveRecord then keeps the typed
        /// exchange rate instead of deriving it as 1 / conversion rate.
        /// </summary>
        bool _isExchangeRateEdited = false;
        #region Constructor
        /// <summary>
        /// Builds the controls only; CTX and BO stay unset, so record loading cannot run from this
        /// constructor.
        /// </summary>
        public frmCurrency()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BO is created before the controls exist, and Locale must run after InitializeComponent
        /// because it fills cmbLocale; AssignLabel then replaces the designer's texts with resource
        /// strings.
        /// </summary>
        public frmCurrency(ModuleContext context)
            : base(context)
        {
            this.FormID = FORM_ID;
            this.CTX = context;
            this.BO = (boCurrencies)APP.BO.ObjectFactory.GetObject(typeof(boCurrencies), context.Context);
            InitializeComponent();
            btnRecCopy.SharedProps.Enabled = true;
            Locale();
            AssignLabel();
        }

        /// <summary>
        /// Overwrites designer captions with resource text, adding a trailing colon to the field
        /// labels.
        /// </summary>
        private void AssignLabel()
        {
            ultCurrencySettings.Text = APP.Resources.AppResource.GRP_CURRENCY_SETTING;
            lblDescription.Text = APP.Resources.AppResource.LBL_DESCRIPTION + ":";
            lblCode.Text = APP.Resources.AppResource.LBL_CODE + ":";
            lblConversionrate.Text = APP.Resources.AppResource.LBL_CONVERSION_RATE + ":";
            lblExchangerate.Text = APP.Resources.AppResource.LBL_EXCHANGE_RATE + ":";
            lblLocale.Text = APP.Resources.AppResource.LBL_LOCALE + ":";
            ultExamples.Text = APP.Resources.AppResource.LBL_EXAMPLES;
            lblEnglishState.Text = APP.Resources.AppResource.LBL_UNITED_STATE;
            lblExchange.Text = APP.Resources.AppResource.LBL_EX_RATE;

        }
        #endregion

        #region Properties
        /// <summary>
        /// Public view of RecordID: 0 when no record is loaded.
        /// </summary>
        public int ID
        {
            get { return this.RecordID; }
        }

        protected override int RecordID
        {
            get { return BOR == null ? 0 : BOR.ID; }
        }
        protected override bool HasChanges
        {
            get { return BOR == null ? false : BOR.HasChanges(); }
        }
        #endregion

        /// <summary>
        /// Access checks are left to the business object.
        /// </summary>
        protected override bool AccessOK(AccessTokenType access)
        {
            return this.BO.AccessOK(access);
        }


        /// <summary>
        /// Only the four text and rate editors follow the read-only flag; the locale list is not
        /// changed here.
        /// </summary>
        protected override void InitMode(bool readOnly)
        {
            base.InitMode(readOnly);
            txtCurDescription.ReadOnly = readOnly;
            txtCode.ReadOnly = readOnly;
            txtExchangeRate.ReadOnly = readOnly;
            txtConversionRate.ReadOnly = readOnly;

        }

        /// <summary>
        /// Three paths pick BOR: Add with a nonzero ID copies that record and clears its
        /// description, Add with ID 0 starts a fresh record, and any other action opens ID for
        /// editing. Returns false without calling the base when no record was produced.
        /// </summary>
        protected override bool InitRecord(CardFormAction action, int ID)
        {
            var systemCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Keeps the culture name before the first "(", so "English (United States)" shows as
            // "English ".
            int parenIndex = systemCultureInfo.DisplayName.IndexOf("(");
            lblEnglishState.Text = systemCultureInfo.DisplayName.Substring(0, parenIndex);

            // Layout is paused while the rate boxes and locale list take several values in a row,
            // and resumed at the end.
            this.txtExchangeRate.SuspendLayout();
            this.txtConversionRate.SuspendLayout();
            this.cmbLocale.SuspendLayout();
            if (action == CardFormAction.Add)
                this.ActiveControl = this.txtCurDescription;
            if (action == CardFormAction.Add)
            {
                this.txtCurDescription.Text = APP.Resources.AppResource.CURRRENCY_MSG;
                if (ID != 0)
                {
                    BOR = this.BO.Copy(ID, borCurrenciesEditMode.Current);
                    this.Text = APP.Resources.AppResource.CURRENCIES + " : " + APP.Resources.AppResource.TXT_NEW;
                    if (BOR != null) BOR.Description = "";
                }
                else
                {
                    BOR = this.BO.Init();
                    // Preselects the current thread culture's LCID; when the list has no such
                    // entry, the first item of the name-sorted list is used.
                    Infragistics.Win.ValueListItem item = this.cmbLocale.Items.ValueList.FindByDataValue(systemCultureInfo.LCID);
                    if (item != null)
                    {
                        this.cmbLocale.SelectedItem = item;
                    }
                    else
                    {
                        this.cmbLocale.SelectedItem = this.cmbLocale.Items[0];
                    }
                    this.Text = APP.Resources.AppResource.CURRENCIES + " : " + APP.Resources.AppResource.TXT_NEW; ;

                }
            }
            else
            {
                // The title is built with ?. so that a missing record does not throw here; the
                // null check below then returns false.
                BOR = this.BO.Edit(ID, borCurrenciesEditMode.Current);
                this.Text = APP.Resources.AppResource.CURRENCIES + " : " + BOR?.Description + " - " + BOR?.Code;
            }

            // base.InitRecord only runs once a record exists.
            if (BOR == null) return false;

            base.InitRecord(action, ID);

            //assign source to binding controls
            recSource.DataSource = BOR;
            // Allows up to ten digits before and ten after the decimal point in both rate boxes.
            this.txtExchangeRate.MaskInput = "nnnnnnnnnn.nnnnnnnnnn";
            this.txtConversionRate.MaskInput = "nnnnnnnnnn.nnnnnnnnnn";
            // Only a fresh record has ID 0; a copy keeps its source ID and shows the copied rates
            // in the else branch. The locale is chosen again after binding, because
            // cmbLocale.Value is bound to LocaleID and setting DataSource pushes the new record's
            // value into the combo.
            if (ID == 0)
            {
                BOR.ExchangeRate = 1;
                BOR.ConversionRate = 1;
                this.txtExchangeRate.Text = BOR.ExchangeRate.ToString();
                this.txtConversionRate.Text = BOR.ConversionRate.ToString();
                Infragistics.Win.ValueListItem item = this.cmbLocale.Items.ValueList.FindByDataValue(systemCultureInfo.LCID);
                if (item != null)
                {
                    this.cmbLocale.SelectedItem = item;
                }
                else
                {
                    this.cmbLocale.SelectedItem = this.cmbLocale.Items[0];
                }
                BOR.LocaleID = GetCultureId(Convert.ToInt32(cmbLocale.Value));
            }
            else
            {
                // "f99" writes the rate in fixed notation with 99 decimals and TrimEnd drops the
                // padding, so 0.0001 shows as "0.0001" rather than in exponent form.
                this.txtExchangeRate.Text = BOR.ExchangeRate.ToString("f99").TrimEnd('0');
                this.txtConversionRate.Text = BOR.ConversionRate.ToString();
                this.cmbLocale.Value = BOR.LocaleID;
            }

            this.txtExchangeRate.ResumeLayout();
            this.txtConversionRate.ResumeLayout();
            this.cmbLocale.ResumeLayout();

            return true;
        }
        /// <summary>
        /// Returns the value as an integer when it converts; otherwise returns the LCID of the
        /// first culture whose English name starts with the value's text, or 0 when none matches.
        /// For example, null converts to 0, and the text "French" gives the LCID of the first
        /// culture listed whose English name begins with "French".
        /// </summary>
        private int GetCultureId(Object value)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
               System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures)
               .Where(cl => cl.EnglishName.StartsWith(Convert.ToString(value)))
               .FirstOrDefault();

               if (cultureInfo != null)
               {
                   return cultureInfo.LCID;
               }
            }
            return 0;
        }

        /// <summary>
        /// Rejects either rate when its box is focused and holds 22 or more characters, then writes
        /// locale and rates into BOR and calls Update. The rate boxes are not data-bound, so this
        /// is the only place their values reach the record.
        /// </summary>
        protected override bool SaveRecord(int action)
        {
            string exchangeText = this.txtExchangeRate.Text;
            string conversionText = this.txtConversionRate.Text;

            if ((txtExchangeRate.Focused && exchangeText.Trim().Length >= 11 + 11))
            {
                MessageBox.Show(string.Format(APP.Resources.AppResource.CURRENCY_MSG_INVALIDNUM, exchangeText), APP.Resources.AppResource.STORE_OPR_MANAGER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if ((txtConversionRate.Focused && conversionText.Trim().Length >= 11 + 11))
            {
                MessageBox.Show(string.Format(APP.Resources.AppResource.CURRENCY_MSG_INVALIDNUM, conversionText), APP.Resources.AppResource.STORE_OPR_MANAGER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
           
            string convRate = this.txtConversionRate.Text.Trim();
            BOR.LocaleID = GetCultureId(cmbLocale.Value);
            if (Convert.ToDouble(convRate) != 0)
            {
                // With conversion rate 4 and no typed exchange rate, the exchange rate becomes 1 /
                // 4 = 0.25.
                BOR.ExchangeRate = _isExchangeRateEdited ? (Convert.ToDouble(this.txtExchangeRate.Text.Trim())) : (1 / Convert.ToDouble(convRate));
            }
            // A zero rate in either field is stored as 1.
            if (BOR.ExchangeRate == 0)
                BOR.ExchangeRate = 1;
            BOR.ConversionRate = Convert.ToDouble(convRate);
            if (BOR.ConversionRate == 0)
                BOR.ConversionRate = 1;
            this.BOR.Update();
            return true;

        }

        /// <summary>
        /// Fills the locale list with specific cultures that have an LCID of their own, by English
        /// name, plus a "Euro" entry with ID -2. Sorted by name; ID is bound to LocaleID.
        /// </summary>
        private void Locale()
        {

            List<LanguageList> list = new List<LanguageList>();

            foreach (System.Globalization.CultureInfo ci in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                // 4096 is the LCID shared by cultures that have none of their own; LocaleID cannot tell them apart.
                if (ci.LCID == 4096) continue;

                try
                {
                    string str = System.Globalization.CultureInfo.CreateSpecificCulture(ci.Name).Name;
                }
                catch
                {
                }

                list.Add(new LanguageList(ci.EnglishName, ci.LCID));
            }

            list.Add(new LanguageList("Euro", -2));
            list.Sort();
            // The combo's Value is the entry's ID, an LCID or -2, which GetCultureId and the
            // CultureInfo constructor consume elsewhere.
            this.cmbLocale.DataSource = list;
            this.cmbLocale.DisplayMember = "Name";
            this.cmbLocale.ValueMember = "ID";

        }
      
        /// <summary>
        /// Not attached in InitializeComponent; txtConversionRate_ValueChanged attaches it in its
        /// finally block. Only a change made while this box has focus recomputes the conversion
        /// rate.
        /// </summary>
        private void txtExchangeRate_ValueChanged(object sender, EventArgs e)
        {
            label2.Text = this.txtExchangeRate.Text.Trim();
            if (txtExchangeRate.Focused)
            {
                // The conversion handler is detached while SetValues writes
                // txtConversionRate.Text, so that write does not trigger the reverse calculation.
                this.txtConversionRate.ValueChanged -= new System.EventHandler(this.txtConversionRate_ValueChanged);
                SetValues();
                this.txtConversionRate.ValueChanged += new System.EventHandler(this.txtConversionRate_ValueChanged);
            }
        }
        /// <summary>
        /// For a positive exchange rate shorter than 22 characters, sets the conversion rate to its
        /// reciprocal and redraws the example. For example, exchange rate 4 gives conversion rate
        /// "0.25", label1 shows 1 in the current culture's currency, and label4 shows 4 × 1.00 in
        /// the selected locale's currency.
        /// </summary>
        public void SetValues()
        {
            _isExchangeRateEdited = true;
            var systemCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            string inputText = this.txtExchangeRate.Text.Trim();

            if (inputText != "")
            {
                if (Convert.ToDouble(inputText) > 0)
                {
                    if (inputText.Length < 11 + 11)
                    {
                        if (inputText.Length >= 11 + 11)
                        {
                            unitValue = "1";
                            txtConversionRate.Text = "1000000000"; label2.Text = "0";
                            label1.Text = this.txtConversionRate.Text.Trim();
                            label4.Text = Convert.ToString(Convert.ToSingle(this.txtConversionRate.Text.Trim()) * Convert.ToSingle(label2.Text));
                            myCIintl = new System.Globalization.CultureInfo(Convert.ToInt32(cmbLocale.Value), false);
                            label4.Text = String.Format(myCIintl, "{0:C}", Convert.ToDouble(label4.Text));
                            return;
                        }
                        if (Convert.ToDouble(this.txtExchangeRate.Text.Trim()) != 0)
                        {
                            // Goes through decimal and "f99" with trailing zeros trimmed so the
                            // reciprocal is written without exponent notation.
                            this.txtConversionRate.Text = Convert.ToDecimal(1 / Convert.ToDouble(this.txtExchangeRate.Text.Trim())).ToString("f99").TrimEnd('0');
                        }
                        string sampleAmount = "";
                        unitValue = "1";
                        sampleAmount = unitValue + ".00";
                        // "1.00" is parsed with the invariant culture so the dot is read the same
                        // under any culture, then printed in the current culture so
                        // Convert.ToSingle below can read it back.
                        sampleAmount = Convert.ToDecimal(sampleAmount, System.Globalization.CultureInfo.InvariantCulture).ToString();
                        label1.Text = String.Format("{0:C}", Convert.ToDecimal(unitValue, System.Globalization.CultureInfo.InvariantCulture));
                        label2.Text = inputText;
                        // The product is computed in single precision before it is formatted as
                        // currency.
                        label4.Text = Convert.ToString(Convert.ToSingle(inputText) * Convert.ToSingle(sampleAmount));
                        var localeID = Convert.ToInt32(cmbLocale.Value);
                        // -2, the "Euro" entry, has no culture: the euro sign is prefixed by hand.
                        myCIintl = localeID == -2 ? null : new System.Globalization.CultureInfo(GetCultureId(localeID), false);
                        label4.Text = myCIintl == null ? "€ " + Convert.ToDouble(label4.Text) : String.Format(myCIintl, "{0:C}", Convert.ToDouble(label4.Text));

                    }
                    else
                    {
                        // An input of 22 or more characters only resets the example rate to "0".
                        label2.Text = "0";
                    }
                }
                else
                {
                    // A zero or negative exchange rate puts 1000000000 into the conversion box.
                    this.txtConversionRate.Text = "1000000000";
                }
            }

        }

        /// <summary>
        /// Rebuilds the example for the newly chosen locale. The sample amount is 1 followed by as
        /// many zeros as the conversion rate has integer digits: rate 250.5 has integer part 250 (3
        /// digits), giving "1000.00". Any exception is swallowed, which can leave the labels
        /// part-updated.
        /// </summary>
        private void cmbLocale_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                string sampleAmount = "";
                sampleAmount = "1".PadRight(((int)Convert.ToSingle(this.txtConversionRate.Text)).ToString().Trim().Length + 1, '0') + ".00";
                label1.Text = String.Format("{0:C}", Convert.ToDecimal(sampleAmount));
                if (cmbLocale.SelectedIndex > -1)
                {
                    // label4 is the exchange rate times the sample amount, computed in single
                    // precision.
                    label4.Text = Convert.ToString(Convert.ToSingle(this.txtExchangeRate.Text) * Convert.ToSingle(sampleAmount));
                    label3.Text = cmbLocale.SelectedItem.DisplayText;
                    var localeCurrency = string.Empty;
                    // -2 is the "Euro" entry, which has no culture to format with.
                    if (Convert.ToInt32(cmbLocale.Value) == -2)
                    {
                        localeCurrency = "€ " + Convert.ToDouble(label4.Text);
                    }
                    else
                    {
                        myCIintl = new System.Globalization.CultureInfo(GetCultureId(Convert.ToInt32(cmbLocale.Value)), false);
                        localeCurrency = String.Format(myCIintl, "{0:C}", Convert.ToDouble(label4.Text));
                    }
                    label4.Text = localeCurrency;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Mirrors SetValues for the other direction. It acts only while this box has focus and
        /// holds text, and detaches the exchange handler first so writing the exchange rate does
        /// not trigger SetValues.
        /// </summary>
        private void txtConversionRate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtExchangeRate.ValueChanged -= new System.EventHandler(this.txtExchangeRate_ValueChanged);
                string inputText = this.txtConversionRate.Text.Trim();
                if (this.txtConversionRate.Focused && !string.IsNullOrEmpty(inputText))
                {
                    // A zero conversion rate puts 10000000000 into the exchange box.
                    if (inputText == "0" || inputText == "")
                    {
                        this.txtExchangeRate.Text = "10000000000";
                        label1.Text = String.Format("{0:C}", Convert.ToDecimal("1.00"));
                    }
                    // An input of 22 or more characters zeroes the example rate, so label4 becomes
                    // zero.
                    if (inputText.Length >= 11 + 11)
                    {
                        this.txtExchangeRate.Text = "10000000000";
                        label2.Text = "0";
                        label1.Text = String.Format("{0:C}", this.txtConversionRate.Text);
                        label4.Text = Convert.ToString(Convert.ToSingle(inputText) * Convert.ToSingle(label2.Text));
                        myCIintl = new System.Globalization.CultureInfo(GetCultureId(Convert.ToInt32(cmbLocale.Value)), false);
                        label4.Text = String.Format(myCIintl, "{0:C}", Convert.ToDouble(label4.Text));
                    }
                    else
                    {
                        //exchangerate
                        if (Convert.ToDouble(inputText) != 0)
                        {
                            // Conversion rate 4 gives exchange rate "0.25"; "f99" with trimmed
                            // zeros avoids exponent notation.
                            this.txtExchangeRate.Text = (Convert.ToDecimal(1 / Convert.ToDouble(inputText))).ToString("f99").TrimEnd('0');
                        }
                        string sampleAmount = "";
                        // The argument is a string, so {0:f} leaves it unchanged. For conversion
                        // rate 4 the integer part "4" has one digit, giving "10", and label4 below
                        // becomes 0.25 × 10 = 2.5.
                        sampleAmount = string.Format("{0:f}", "1".PadRight(((int)Convert.ToDouble(this.txtConversionRate.Text)).ToString().Trim().Length + 1, '0'));
                        label1.Text = String.Format("{0:C}", Convert.ToDouble(sampleAmount));
                        label2.Text = this.txtExchangeRate.Text.Trim();
                        label4.Text = Convert.ToString(Convert.ToDouble(this.txtExchangeRate.Text.Trim()) * Convert.ToDouble(sampleAmount));
                        myCIintl = Convert.ToInt32(cmbLocale.Value) == -2 ? null : new System.Globalization.CultureInfo(GetCultureId(Convert.ToInt32(cmbLocale.Value)), false);
                        label4.Text = myCIintl == null ? "€ " + Convert.ToDouble(label4.Text) : String.Format(myCIintl, "{0:C}", Convert.ToDouble(label4.Text));
                    }

                }
            }
            catch
            {
            }
            finally
            {
                // The handler is removed and re-added on every call, so it ends up attached
                // exactly once even if it was not attached before. Calling it directly refreshes
                // label2 with the new exchange rate; since this box, not the exchange box, has
                // focus, SetValues does not run.
                this.txtExchangeRate.ValueChanged += new System.EventHandler(this.txtExchangeRate_ValueChanged);
                txtExchangeRate_ValueChanged(sender, e);

            }
        }

        #region Validate
        /// <summary>
        /// Keeps focus in the conversion box and cancels validation while its text is 22 or more
        /// characters long.
        /// </summary>
        private void txtConversionRate_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (txtConversionRate.Text.Trim().Length >= 11 + 11)
                {
                    MessageBox.Show(string.Format(APP.Resources.AppResource.CURRENCY_MSG_INVALIDNUM, this.txtConversionRate.Text), APP.Resources.AppResource.APP_PRODCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtConversionRate.Focus();
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Leave
        /// <summary>
        /// A conversion rate left at zero is replaced with 1 when focus leaves the box.
        /// </summary>
        private void txtConversionRate_Leave(object sender, EventArgs e)
        {
            if (Convert.ToDouble(txtConversionRate.Value) == 0)
            {
                this.txtConversionRate.Text = "1";
            }
        }

        /// <summary>
        /// An exchange rate left at zero is replaced with 1 when focus leaves the box.
        /// </summary>
        private void txtExchangeRate_Leave(object sender, EventArgs e)
        {
            if (Convert.ToDouble(txtExchangeRate.Value) == 0)
            {
                this.txtExchangeRate.Text = "1";
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Besides layout, wires the event handlers: ValueChanged on cmbLocale and
        /// txtConversionRate, Leave on both rate boxes, and Validating on the conversion box. It
        /// binds cmbLocale.Value, txtCode and txtCurDescription to LocaleID, Code and Description.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCurrency));
            this.ultExamples = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblExchange = new System.Windows.Forms.Label();
            this.lblEnglishState = new System.Windows.Forms.Label();
            this.ultCurrencySettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtExchangeRate = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbLocale = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblLocale = new System.Windows.Forms.Label();
            this.lblExchangerate = new System.Windows.Forms.Label();
            this.lblConversionrate = new System.Windows.Forms.Label();
            this.txtCode = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtCurDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtConversionRate = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.pnlCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultExamples)).BeginInit();
            this.ultExamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultCurrencySettings)).BeginInit();
            this.ultCurrencySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtExchangeRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLocale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConversionRate)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCard
            // 
            this.pnlCard.Controls.Add(this.ultCurrencySettings);
            this.pnlCard.Controls.Add(this.ultExamples);
            this.pnlCard.Location = new System.Drawing.Point(8, 151);
            this.pnlCard.Size = new System.Drawing.Size(453, 335);
            // 
            // ultExamples
            // 
            this.ultExamples.Controls.Add(this.ultraLabel1);
            this.ultExamples.Controls.Add(this.label5);
            this.ultExamples.Controls.Add(this.label4);
            this.ultExamples.Controls.Add(this.label1);
            this.ultExamples.Controls.Add(this.label3);
            this.ultExamples.Controls.Add(this.label2);
            this.ultExamples.Controls.Add(this.lblExchange);
            this.ultExamples.Controls.Add(this.lblEnglishState);
            this.ultExamples.Location = new System.Drawing.Point(12, 198);
            this.ultExamples.Name = "ultExamples";
            this.ultExamples.Size = new System.Drawing.Size(431, 130);
            this.ultExamples.TabIndex = 70;
            this.ultExamples.Text = "Examples";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraLabel1.Location = new System.Drawing.Point(17, 74);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(380, 1);
            this.ultraLabel1.TabIndex = 93;
            this.ultraLabel1.Text = "ultraLabel1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(197, 52);
            this.label5.MaximumSize = new System.Drawing.Size(20, 0);
            this.label5.MinimumSize = new System.Drawing.Size(10, 0);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label5.Size = new System.Drawing.Size(11, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "*";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(214, 87);
            this.label4.MinimumSize = new System.Drawing.Size(120, 0);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(218, 22);
            this.label4.TabIndex = 2;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(214, 27);
            this.label1.MinimumSize = new System.Drawing.Size(20, 0);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(218, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "10.00";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(14, 87);
            this.label3.MaximumSize = new System.Drawing.Size(120, 0);
            this.label3.MinimumSize = new System.Drawing.Size(120, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 88;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(214, 51);
            this.label2.MinimumSize = new System.Drawing.Size(110, 0);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(218, 20);
            this.label2.TabIndex = 87;
            this.label2.Text = "1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExchange
            // 
            this.lblExchange.AutoSize = true;
            this.lblExchange.BackColor = System.Drawing.Color.Transparent;
            this.lblExchange.Location = new System.Drawing.Point(14, 51);
            this.lblExchange.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblExchange.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(76, 13);
            this.lblExchange.TabIndex = 82;
            this.lblExchange.Text = "Exchange rate";
            // 
            // lblEnglishState
            // 
            this.lblEnglishState.AutoSize = true;
            this.lblEnglishState.BackColor = System.Drawing.Color.Transparent;
            this.lblEnglishState.Location = new System.Drawing.Point(14, 27);
            this.lblEnglishState.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblEnglishState.Name = "lblEnglishState";
            this.lblEnglishState.Size = new System.Drawing.Size(120, 13);
            this.lblEnglishState.TabIndex = 81;
            this.lblEnglishState.Text = "English - United States";
            // 
            // ultCurrencySettings
            // 
            this.ultCurrencySettings.Controls.Add(this.txtExchangeRate);
            this.ultCurrencySettings.Controls.Add(this.label7);
            this.ultCurrencySettings.Controls.Add(this.cmbLocale);
            this.ultCurrencySettings.Controls.Add(this.lblLocale);
            this.ultCurrencySettings.Controls.Add(this.lblExchangerate);
            this.ultCurrencySettings.Controls.Add(this.lblConversionrate);
            this.ultCurrencySettings.Controls.Add(this.txtCode);
            this.ultCurrencySettings.Controls.Add(this.lblCode);
            this.ultCurrencySettings.Controls.Add(this.lblDescription);
            this.ultCurrencySettings.Controls.Add(this.txtCurDescription);
            this.ultCurrencySettings.Controls.Add(this.txtConversionRate);
            this.ultCurrencySettings.Location = new System.Drawing.Point(13, 5);
            this.ultCurrencySettings.Name = "ultCurrencySettings";
            this.ultCurrencySettings.Size = new System.Drawing.Size(430, 185);
            this.ultCurrencySettings.TabIndex = 71;
            this.ultCurrencySettings.Text = "Currency Settings";
            // 
            // txtExchangeRate
            // 
            this.txtExchangeRate.Location = new System.Drawing.Point(112, 120);
            this.txtExchangeRate.MaxValue = double.MaxValue;
            this.txtExchangeRate.MinValue = double.MinValue;
            this.txtExchangeRate.Name = "txtExchangeRate";
            this.txtExchangeRate.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtExchangeRate.PromptChar = ' ';
            this.txtExchangeRate.Size = new System.Drawing.Size(158, 21);
            this.txtExchangeRate.TabIndex = 3;
            this.txtExchangeRate.Leave += new System.EventHandler(this.txtExchangeRate_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(286, 124);
            this.label7.MaximumSize = new System.Drawing.Size(50, 0);
            this.label7.MinimumSize = new System.Drawing.Size(20, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 90;
            this.label7.Text = "(1 / C.R)";
            // 
            // cmbLocale
            // 
            this.cmbLocale.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource, "LocaleID", true));
            this.cmbLocale.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbLocale.Location = new System.Drawing.Point(112, 151);
            this.cmbLocale.Name = "cmbLocale";
            this.cmbLocale.Size = new System.Drawing.Size(195, 21);
            this.cmbLocale.TabIndex = 4;
            this.cmbLocale.ValueChanged += new System.EventHandler(this.cmbLocale_ValueChanged);
            // 
            // lblLocale
            // 
            this.lblLocale.AutoSize = true;
            this.lblLocale.BackColor = System.Drawing.Color.Transparent;
            this.lblLocale.Location = new System.Drawing.Point(11, 155);
            this.lblLocale.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblLocale.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblLocale.Name = "lblLocale";
            this.lblLocale.Size = new System.Drawing.Size(70, 13);
            this.lblLocale.TabIndex = 8;
            this.lblLocale.Text = "&Locale";
            // 
            // lblExchangerate
            // 
            this.lblExchangerate.AutoSize = true;
            this.lblExchangerate.BackColor = System.Drawing.Color.Transparent;
            this.lblExchangerate.Location = new System.Drawing.Point(11, 122);
            this.lblExchangerate.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblExchangerate.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblExchangerate.Name = "lblExchangerate";
            this.lblExchangerate.Size = new System.Drawing.Size(76, 13);
            this.lblExchangerate.TabIndex = 6;
            this.lblExchangerate.Text = "E&xchange rate";
            // 
            // lblConversionrate
            // 
            this.lblConversionrate.AutoSize = true;
            this.lblConversionrate.BackColor = System.Drawing.Color.Transparent;
            this.lblConversionrate.Location = new System.Drawing.Point(11, 89);
            this.lblConversionrate.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblConversionrate.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblConversionrate.Name = "lblConversionrate";
            this.lblConversionrate.Size = new System.Drawing.Size(81, 13);
            this.lblConversionrate.TabIndex = 4;
            this.lblConversionrate.Text = "Conversion &rate";
            // 
            // txtCode
            // 
            this.txtCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Code", true));
            this.txtCode.Location = new System.Drawing.Point(112, 56);
            this.txtCode.MaxLength = 20;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(159, 21);
            this.txtCode.TabIndex = 1;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCode.Location = new System.Drawing.Point(11, 56);
            this.lblCode.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblCode.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(70, 13);
            this.lblCode.TabIndex = 2;
            this.lblCode.Text = "&Code";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Location = new System.Drawing.Point(11, 25);
            this.lblDescription.MaximumSize = new System.Drawing.Size(90, 0);
            this.lblDescription.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(70, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "D&escription";
            // 
            // txtCurDescription
            // 
            this.txtCurDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Description", true));
            this.txtCurDescription.Location = new System.Drawing.Point(112, 25);
            this.txtCurDescription.MaxLength = 20;
            this.txtCurDescription.Name = "txtCurDescription";
            this.txtCurDescription.Size = new System.Drawing.Size(195, 21);
            this.txtCurDescription.TabIndex = 0;
            // 
            // txtConversionRate
            // 
            this.txtConversionRate.Location = new System.Drawing.Point(112, 88);
            this.txtConversionRate.MaxValue = double.MaxValue;
            this.txtConversionRate.MinValue = double.MinValue;
            this.txtConversionRate.Name = "txtConversionRate";
            this.txtConversionRate.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtConversionRate.PromptChar = ' ';
            this.txtConversionRate.Size = new System.Drawing.Size(158, 21);
            this.txtConversionRate.TabIndex = 2;
            this.txtConversionRate.ValueChanged += new System.EventHandler(this.txtConversionRate_ValueChanged);
            this.txtConversionRate.Leave += new System.EventHandler(this.txtConversionRate_Leave);
            this.txtConversionRate.Validating += new System.ComponentModel.CancelEventHandler(this.txtConversionRate_Validating);
            // 
            // frmCurrency
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 494);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCurrency";
            this.RightToLeftLayout = true;
            this.Text = "Currency";
            this.pnlCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultExamples)).EndInit();
            this.ultExamples.ResumeLayout(false);
            this.ultExamples.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultCurrencySettings)).EndInit();
            this.ultCurrencySettings.ResumeLayout(false);
            this.ultCurrencySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtExchangeRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLocale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConversionRate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ultExamples;
        private Infragistics.Win.Misc.UltraGroupBox ultCurrencySettings;
        private System.Windows.Forms.Label lblDescription;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCurDescription;
        private System.Windows.Forms.Label lblCode;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCode;
        private System.Windows.Forms.Label lblExchangerate;
        private System.Windows.Forms.Label lblConversionrate;
        private System.Windows.Forms.Label lblLocale;
        private System.Windows.Forms.Label lblExchange;
        private System.Windows.Forms.Label lblEnglishState;
        /// <summary>
        /// Sample amount in the current culture's currency.
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Name of the selected locale entry.
        /// </summary>
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Exchange rate used in the example.
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Converted sample amount in the selected locale's currency, or with a euro sign prefixed
        /// for the -2 entry.
        /// </summary>
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbLocale;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// One pixel high with a solid border, drawn as a separator line in the Examples group.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtExchangeRate;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtConversionRate;

        /// <summary>
        /// One locale-list entry: an English culture name and its LCID, or -2 for the added "Euro"
        /// entry.
        /// </summary>
        private class LanguageList : IComparable<LanguageList>
        {
            public string Name { get; set; }
            public int ID { get; set; }

            public LanguageList(string name, int id)
            {
                this.Name = name;
                this.ID = id;
            }

            public int CompareTo(LanguageList other)
            {
                // Uses string.CompareTo, a culture-sensitive comparison under the current culture,
                // so list.Sort orders entries by display name.
                return this.Name.CompareTo(other.Name);

            }
        }
    }

}
