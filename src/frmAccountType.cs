/*
 * Card form for editing a single account type record. InitRecord loads a new, copied or existing
 * record and binds it to recSource, InitMode locks or unlocks the editors, and SaveRecord
 * validates the input and writes the record. Most fields reach the record through data binding.
 * The due-date rule and grace period are not bound: InitRecord copies them into the radio buttons
 * and one of the two day boxes, and SaveRecord copies them back before Update. The two
 * CheckedChanged handlers keep only the day box next to the checked radio button enabled.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.APP.Resources;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.Forms
{
    public partial class frmAccountType : frmBaseCardRec
    {
        public const int FORM_ID = 941000139;
        private readonly ModuleContext CTX;
        private readonly boAccountType BO;
        /// <summary>
        /// Stays null until InitRecord gets a record, so RecordID and HasChanges report 0 and false
        /// until then.
        /// </summary>
        private borAccountTypeEdit BOR;
        private const string RES_PREFIX = "FRM_ACCOUNTTYPE_";

        public frmAccountType()
        {
            InitializeComponent();
        }

        public frmAccountType(ModuleContext context)
            : base(context)
        {
            FormID = FORM_ID;
            CTX = context;
            BO = (boAccountType)ObjectFactory.GetObject(typeof(boAccountType), context.Context);

            InitializeComponent();

            btnRecCopy.SharedProps.Enabled = true;

            lblDescription.Text = rhAccountType.Field.Description;

            lblMinimumpayment.Text = rhAccountType.Field.MinimumPayment;

            txtFinanceCharge.MaskInput = FormHelper.GetCurrencyMask(0, true);
            txtMinimumPayment.MaskInput = FormHelper.GetCurrencyMask(0, true);
        }

        public int ID { get { return RecordID; } }

        protected override int RecordID
        {
            get { return BOR == null ? 0 : BOR.ID; }
        }

        protected override bool HasChanges
        {
            get { return BOR == null ? false : BOR.HasChanges(); }
        }

        protected override bool AccessOK(AccessTokenType access)
        {
            return BO.AccessOK(access);
        }

        protected override void InitMode(bool readOnly)
        {
            base.InitMode(readOnly);

            txtDescription.ReadOnly = readOnly;
            txtMinimumPayment.ReadOnly = readOnly;
            txtFinanceCharge.ReadOnly = readOnly;
            txtInterestRate.ReadOnly = readOnly;
            txtInvoiceDate.ReadOnly = readOnly;
            txtClosingDate.ReadOnly = readOnly;
        }

        /// <summary>
        /// With Add, a non-zero ID copies that record and a zero ID starts a blank one; any other
        /// action edits record ID. If the business object returns null, this returns false without
        /// calling the base method.
        /// </summary>
        protected override bool InitRecord(CardFormAction action, int ID)
        {
            if (action == CardFormAction.Add)
                ActiveControl = txtDescription;


            if (action == CardFormAction.Add)
            {
                if (ID != 0)
                {
                    BOR = BO.Copy(ID, borAccountTypeEditMode.Card);
                }
                else
                {
                    BOR = BO.Init();
                }
            }
            else
                BOR = BO.Edit(ID, borAccountTypeEditMode.Card);

            if (BOR == null)
                return false;

            base.InitRecord(action, ID);

            // Binding happens only after BOR is assigned and base.InitRecord has run, so the
            // controls show this record's values.
            recSource.DataSource = BOR;

            // DateDueType 1 selects the closing-date rule; any other value falls to the
            // invoice-date branch. GracePeriod goes into the active day box. For example, type 1
            // with GracePeriod 15 shows "15" in txtClosingDate and disables txtInvoiceDate.
            if (BOR.DateDueType == 1)
            {
                txtInvoiceDate.Enabled = false;
                txtClosingDate.Enabled = true;
                rdClosingDate.Checked = true;
                txtClosingDate.Text = Convert.ToString(BOR.GracePeriod);
            }
            else
            {
                txtInvoiceDate.Enabled = true;
                txtClosingDate.Enabled = false;
                rdInvoiceDate.Checked = true;
                txtInvoiceDate.Text = Convert.ToString(BOR.GracePeriod);
            }

            this.Text = DefaultCaption(action, ResRmsText.Text("FRM_ACCOUNTTYPE_CARD"), BOR.Description, "");

            return true;
        }


        /// <summary>
        /// Each failed check shows a warning and returns false before BOR is touched.
        /// Convert.ToDecimal turns a null Value into 0, so an empty money editor passes its check.
        /// </summary>
        protected override bool SaveRecord(int action)
        {
            if (Convert.ToDecimal(txtMinimumPayment.Value) < 0)
            {
                MessageBox.Show(AppResource.VAL_MIN_PAYMENT_MUST_POSITIVE, AppResource.STORE_OPR_MANAGER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (Convert.ToDecimal(txtFinanceCharge.Value) < 0)
            {
                MessageBox.Show(AppResource.VAL_MIN_FIN_CHARGE_MUST_POSITIVE, AppResource.STORE_OPR_MANAGER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (Convert.ToDecimal(txtInterestRate.Value) < 0)
            {
                MessageBox.Show(AppResource.VAL_INTEREST_RATE, AppResource.STORE_OPR_MANAGER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Only one radio button is checked, so only one branch runs. It sets DateDueType to 1
            // or 2 and parses its own day box into GracePeriod, with an empty box becoming "0"
            // first, and resets the other box to "0". Text that is not an integer, such as "1.5",
            // makes Convert.ToInt32 throw.
            if (rdClosingDate.Checked)
            {
                BOR.DateDueType = 1;

                if (txtClosingDate.Text.Length == 0)
                {
                    txtClosingDate.Text = "0";
                }

                BOR.GracePeriod = Convert.ToInt32(txtClosingDate.Text);
                txtInvoiceDate.Text = "0";
            }

            if (rdInvoiceDate.Checked)
            {
                BOR.DateDueType = 2;

                if (txtInvoiceDate.Text.Length == 0)
                {
                    txtInvoiceDate.Text = "0";
                }

                BOR.GracePeriod = Convert.ToInt32(txtInvoiceDate.Text);
                txtClosingDate.Text = "0";
            }

            // The record is written only here, after DateDueType and GracePeriod have been set by
            // hand, because neither is bound.
            BOR.Update();

            return true;
        }

        /// <summary>
        /// Each handler acts only when its own button becomes checked. The event raised on the
        /// button that is being unchecked therefore changes nothing, and the enabled states are set
        /// once per switch.
        /// </summary>
        private void rdClosingDate_CheckedChanged(object sender, EventArgs e)
        {
            if (rdClosingDate.Checked)
            {
                txtClosingDate.Enabled = true;
                txtInvoiceDate.Enabled = false;
            }
        }

        private void rdInvoiceDate_CheckedChanged(object sender, EventArgs e)
        {
            if (rdInvoiceDate.Checked)
            {
                txtClosingDate.Enabled = false;
                txtInvoiceDate.Enabled = true;
            }
        }
    }
}
