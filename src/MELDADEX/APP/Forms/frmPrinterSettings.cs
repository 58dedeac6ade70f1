/*
 * A card form for choosing a label printer from the printers installed on the machine and saving
 * that choice through a printer-settings business object. Open records whether editing is allowed,
 * loads the object by name and field list, then opens the record in edit mode under the fixed KEY.
 * InitRecord reloads by KEY, fills the printer combo and hides toolbar tools. SaveRecord copies
 * the combo text into the object and saves it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms.Common;
using MELDADEX.APP.Resources;

namespace MELDADEX.APP.Forms
{
    public class frmPrinterSettings : frmBaseCard
    {
        public const int FORM_ID = 3003;
        private readonly boPrinterSettings BO;
        private readonly IModuleContext CTX;
        /// <summary>
        /// Set by Open; AccessOK grants View regardless, and every other access kind only when this
        /// is true.
        /// </summary>
        private bool _editable;
        public rrPrinterSettingsDat[] fieldssupplier;
        public rrPrinterSettingsDat[] fieldsItem;
        public int SupplierID;
        public int ItemID;
        /// <summary>
        /// InitRecord and Open both use this key instead of an ID argument, so the form works on
        /// this single settings record.
        /// </summary>
        public const int KEY = 901000002;

        private IContainer components;
        private Infragistics.Win.Misc.UltraLabel lblWidth;
        private Infragistics.Win.Misc.UltraLabel lblHeight;
        private Infragistics.Win.Misc.UltraLabel lblPrinterName;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtLabelWidth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtlLabelHeight;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbPrinters;

        protected override int RecordID
        {
            get
            {
                return BO.ID;
            }
        }

        protected override bool HasChanges
        {
            get
            {
                return BO.HasChanges();
            }
        }

        protected override bool AccessOK(AccessTokenType access)
        {
            // View is allowed even when Open was called with editable false.
            return access == AccessTokenType.View || _editable;
        }

        protected override string GetManagerRightKey
        {
            get
            {
                return ManagerRights.Setup.Miscellaneous.PRINTER_SETTINGS;
            }
        }

        public frmPrinterSettings()
        {
            InitializeComponent();
            Text = AppResource.FRM_PRINTERSETTINGS;
        }

        public frmPrinterSettings(IModuleContext context)
            : base(context)
        {
            InitializeComponent();
            FormID = FORM_ID;
            CTX = context;
            BO = (boPrinterSettings)ObjectFactory.GetObject(typeof(boPrinterSettings), context.Context);
            AssignLabel();
        }

        private void AssignLabel()
        {
            lblPrinterName.Text = AppResource.LBL_PRINTERNAME;
            lblHeight.Text = AppResource.LBL_HEIGHT;
            lblWidth.Text = AppResource.LBL_WIDTH;
        }

        protected override bool InitRecord(CardFormAction action, int ID)
        {
            // Add is refused, so the form can only edit the existing settings record.
            if (action == CardFormAction.Add)
            {
                return false;
            }
            BO.Load(KEY);
            // The combo list is filled from the installed printers before the saved printer name
            // is put into its text.
            cmbPrinters.ValueList = GetPrinterList();
            cmbPrinters.Text = BO.PrinterName;
            base.InitRecord(action, ID);
            ToolBar.Tools["Refresh"].SharedProps.Visible = false;
            // This toolbar tool is hidden by its index, not by its key.
            ToolBar.Tools[2].SharedProps.Visible = false;
            btnRecSave3.SharedProps.Visible = false;
            return true;
        }

        protected override bool SaveRecord(int action)
        {
            // The combo's text is saved as it stands, whether or not it matches an entry in the
            // printer list.
            BO._PrinterName = cmbPrinters.Text;
            return BO.Save();
        }

        public bool Open(int ID, string name, string caption, rrPrinterSettingsDat[] fields, bool editable)
        {
            bool result;
            try
            {
                _editable = editable;
                Init();
                Text = AppResource.FRM_PRINTERSETTINGS;
                // A failure here or in OpenRecord is shown through Dialog.HandleError, and Open
                // then returns false.
                BO.Load(name, fields);
                result = OpenRecord(CardFormAction.Edit, KEY);
            }
            catch (Exception ex)
            {
                Dialog.HandleError(this, ex);
                result = false;
            }
            return result;
        }

        private void txtlLabelHeight_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // An out-of-range value in this hidden editor neither beeps nor keeps focus, so the
            // user is not held on the field.
            e.Beep = false;
            e.RetainFocus = false;
        }

        private void txtLabelWidth_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            e.Beep = false;
            e.RetainFocus = false;
        }
        private ValueList GetPrinterList()
        {
            ValueList valueList = new ValueList();
            // Each name the system reports as an installed printer becomes one list item; with no
            // printers the list is empty.
            foreach (string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                valueList.ValueListItems.Add(new ValueListItem(printerName));
            }
           
            return valueList;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the height and width editors and their labels start hidden and accept
        /// doubles from 1 to 99999999, with 1.0 as the starting value.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrinterSettings));
            lblPrinterName = new Infragistics.Win.Misc.UltraLabel();
            lblHeight = new Infragistics.Win.Misc.UltraLabel();
            lblWidth = new Infragistics.Win.Misc.UltraLabel();
            txtLabelWidth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            txtlLabelHeight = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            cmbPrinters = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            pnlCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)recSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLabelWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtlLabelHeight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbPrinters).BeginInit();
            base.SuspendLayout();
            pnlCard.Controls.Add(cmbPrinters);
            pnlCard.Controls.Add(txtLabelWidth);
            pnlCard.Controls.Add(txtlLabelHeight);
            pnlCard.Controls.Add(lblWidth);
            pnlCard.Controls.Add(lblHeight);
            pnlCard.Controls.Add(lblPrinterName);
            pnlCard.Location = new System.Drawing.Point(8, 151);
            pnlCard.Size = new System.Drawing.Size(485, 121);
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            lblPrinterName.Appearance = appearance1;
            lblPrinterName.Location = new System.Drawing.Point(9, 11);
            lblPrinterName.Name = "lblPrinterName";
            lblPrinterName.Size = new System.Drawing.Size(100, 23);
            lblPrinterName.TabIndex = 3;
            lblPrinterName.Text = "Printer Name";
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            lblHeight.Appearance = appearance2;
            lblHeight.Location = new System.Drawing.Point(9, 39);
            lblHeight.Name = "lblHeight";
            lblHeight.Size = new System.Drawing.Size(100, 23);
            lblHeight.TabIndex = 4;
            lblHeight.Text = "Height";
            lblHeight.Visible = false;
            appearance3.TextHAlignAsString = "Left";
            appearance3.TextVAlignAsString = "Middle";
            lblWidth.Appearance = appearance3;
            lblWidth.Location = new System.Drawing.Point(9, 68);
            lblWidth.Name = "lblWidth";
            lblWidth.Size = new System.Drawing.Size(100, 23);
            lblWidth.TabIndex = 5;
            lblWidth.Text = "Width";
            lblWidth.Visible = false;
            txtLabelWidth.Location = new System.Drawing.Point(111, 68);
            txtLabelWidth.MaxValue = 99999999;
            txtLabelWidth.MinValue = 1;
            txtLabelWidth.Name = "txtLabelWidth";
            txtLabelWidth.Nullable = true;
            txtLabelWidth.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            txtLabelWidth.PromptChar = ' ';
            txtLabelWidth.Size = new System.Drawing.Size(81, 21);
            txtLabelWidth.TabIndex = 7;
            txtLabelWidth.Value = 1.0;
            txtLabelWidth.Visible = false;
            txtLabelWidth.ValidationError += new Infragistics.Win.UltraWinEditors.UltraNumericEditorBase.ValidationErrorEventHandler(txtLabelWidth_ValidationError);
            txtlLabelHeight.Location = new System.Drawing.Point(111, 40);
            txtlLabelHeight.MaxValue = 99999999;
            txtlLabelHeight.MinValue = 1;
            txtlLabelHeight.Name = "txtlLabelHeight";
            txtlLabelHeight.Nullable = true;
            txtlLabelHeight.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            txtlLabelHeight.PromptChar = ' ';
            txtlLabelHeight.Size = new System.Drawing.Size(81, 21);
            txtlLabelHeight.TabIndex = 6;
            txtlLabelHeight.Value = 1.0;
            txtlLabelHeight.Visible = false;
            txtlLabelHeight.ValidationError += new Infragistics.Win.UltraWinEditors.UltraNumericEditorBase.ValidationErrorEventHandler(txtlLabelHeight_ValidationError);
            cmbPrinters.Location = new System.Drawing.Point(111, 12);
            cmbPrinters.Name = "cmbPrinters";
            cmbPrinters.Size = new System.Drawing.Size(368, 21);
            cmbPrinters.TabIndex = 8;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(501, 280);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.Name = "frmPrinterSettings";
            Text = "Label Printer ";
            pnlCard.ResumeLayout(false);
            pnlCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)recSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLabelWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtlLabelHeight).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbPrinters).EndInit();
            base.ResumeLayout(false);
        }
    }
}
