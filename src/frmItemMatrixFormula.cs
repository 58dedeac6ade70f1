/*
 * Lets the user build a formula over one field. The caller supplies the selectable fields and a
 * handler, and the dialog passes the chosen field, formula source, operator, rounding, numeric
 * operand and apply-to mode to that handler. The constructor fills and preselects every choice
 * list, and both the OK click and the base form's save path call the handler with the same
 * arguments.
 */
using System;
using System.Windows.Forms;

using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;
using MELDADEX.Fashion.Common;
using MELDADEX.RMSPOP.Forms.Base;

using System.Collections.Generic;

namespace MELDADEX.RMS.Forms
{
    public partial class frmItemMatrixFormula : frmBaseCard
    {
        #region Constructors and Destructors

        /// <summary>
        /// Callback that receives the user's choices; it is set once in the constructor, after the
        /// lists are filled.
        /// </summary>
        CalcFormulaHandler _handler;

        public frmItemMatrixFormula(CalcFormulaHandler handler, SortedList<string, string> fpl, string selcol)
        {
            if (handler == null)
                throw new ArgumentNullException("handler");

            // An empty list also throws, because both combos need at least one entry for
            // SelectedIndex 0 below.
            if (fpl == null || fpl.Count <= 0)
                throw new ArgumentNullException("fpl");

            InitializeComponent();

            cmbField.Items.Clear();
            cmbFormula.Items.Clear();
            // Each key becomes the item's data value and each value its display text, so
            // cmbField.Value and cmbFormula.Value later yield keys.
            foreach (var entry in fpl)
            {
                cmbField.Items.Add(entry.Key, entry.Value);
                cmbFormula.Items.Add(entry.Key, entry.Value);
            }
            // select column indicated if selcol is not empty or null
            if (!string.IsNullOrEmpty(selcol) && fpl.ContainsKey(selcol))
                cmbField.Value = selcol;
            else
                cmbField.SelectedIndex = 0;

            cmbFormula.SelectedIndex = 0;

            cmbOperator.Items.Clear();
            // Items carry the enum value as data, which the handler call casts back from
            // cmbOperator.Value.
            cmbOperator.Items.Add(rrFormulaOperator.Add, "+");
            cmbOperator.Items.Add(rrFormulaOperator.Subtract, "-");
            cmbOperator.Items.Add(rrFormulaOperator.Multiply, "*");
            cmbOperator.Items.Add(rrFormulaOperator.Divide, "/");
            cmbOperator.SelectedIndex = 0;

            FormOptionText.StringToValueListCollection(typeof(rrFormulaRounding), cmbRounding.Items, ResFashionText.Text("TXT_FORMULA_ROUND"));
            cmbRounding.SelectedIndex = 0;

            // All rows is the default and is passed to the handler as 0; the this-selection option
            // gives 1.
            optApplyTo2.Checked = true;

            _handler = handler;

            this.Text = AppResource.ITEMFORMULA_FORM_CAPTION;
            AssignLabel();

            // Hides the base-form toolbar tools and the navigation group that this dialog does not
            // use.
            _toolBar.Tools["SAVE2"].SharedProps.Visible = false;
            _toolBar.Tools["SAVE3"].SharedProps.Visible = false;
            _toolBar.Tools["REFRESH"].SharedProps.Visible = false;
            _toolBar.Ribbon.Tabs["HOME"].Groups["NAV"].Visible = false;
        }

        #endregion // Constructors and Destructors

        #region Private Properties
        void AssignLabel()
        {
            lblFiled.Text = AppResource.LBL_FILELD + ":";
            lblFormula.Text = AppResource.ITEMFORMULA_FORM_CAPTION + ":";
            lblRounding.Text = AppResource.ITEMFORMULA_LBL_ROUNDING + ":";
            lblApplyTo.Text = AppResource.LBL_APPLY_TO + ":";

            optApplyTo1.Text = AppResource.OPT_THIS_ROW_ONLY;
            optApplyTo2.Text = AppResource.OPT_ALL_ROWS;
        }
        #endregion // Private Properties

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (_handler == null)
                return;
            try
            {
                // Any exception from reading the controls or from the handler goes to
                // Dialog.HandleError and is not rethrown.
                _handler(cmbField.Value.ToString(),
                    cmbFormula.Value.ToString(),
                    (rrFormulaOperator)cmbOperator.Value,
                    (rrFormulaRounding)cmbRounding.Value,
                    Convert.ToDecimal(numFormula.Value),
                    optApplyTo2.Checked ? 0 : 1);
            }
            catch (Exception ex)
            {
                Dialog.HandleError(this, ex);
            }
        }

        #region Protected Methods
        /// <summary>
        /// Returns true when a handler is set and did not throw.
        /// </summary>
        protected override bool SaveRecord(int action)
        {
            if (_handler == null)
                return false;
            try
            {
                // The double from numFormula is converted to decimal, and Convert.ToDecimal turns
                // a null value into 0. A null combo Value throws on ToString and ends in the
                // catch, which returns false.
                _handler(cmbField.Value.ToString(),
                    cmbFormula.Value.ToString(),
                    (rrFormulaOperator)cmbOperator.Value,
                    (rrFormulaRounding)cmbRounding.Value,
                    Convert.ToDecimal(numFormula.Value),
                    optApplyTo2.Checked ? 0 : 1);
            }
            catch (Exception ex)
            {
                Dialog.HandleError(this, ex);
                return false;
            }
            return true;
        }
        #endregion // Protected Methods
    }
}
