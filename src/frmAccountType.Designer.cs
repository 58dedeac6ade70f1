namespace MELDADEX.RMS.Forms
{
    using MELDADEX.APP.Resources;
    using MELDADEX.RMS.Common;

    partial class frmAccountType
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblMinimumpayment = new System.Windows.Forms.Label();
            this.lblInvoices = new System.Windows.Forms.Label();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.lblClosingDays = new System.Windows.Forms.Label();
            this.lblMinimumFinanceCharge = new System.Windows.Forms.Label();
            this.lblInterestRate = new System.Windows.Forms.Label();
            this.lblInterest = new System.Windows.Forms.Label();
            this.txtClosingDate = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtInvoiceDate = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultFinanceCharges = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtFinanceCharge = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chkFinanceCharges = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtInterestRate = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultDueDates = new Infragistics.Win.Misc.UltraGroupBox();
            this.rdInvoiceDate = new System.Windows.Forms.RadioButton();
            this.rdClosingDate = new System.Windows.Forms.RadioButton();
            this.lblInvoiceDays = new System.Windows.Forms.Label();
            this.txtMinimumPayment = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.pnlCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClosingDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultFinanceCharges)).BeginInit();
            this.ultFinanceCharges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinanceCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFinanceCharges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInterestRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultDueDates)).BeginInit();
            this.ultDueDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimumPayment)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCard
            // 
            this.pnlCard.Controls.Add(this.txtMinimumPayment);
            this.pnlCard.Controls.Add(this.ultDueDates);
            this.pnlCard.Controls.Add(this.ultFinanceCharges);
            this.pnlCard.Controls.Add(this.lblMinimumpayment);
            this.pnlCard.Controls.Add(this.lblDescription);
            this.pnlCard.Controls.Add(this.txtDescription);
            this.pnlCard.Location = new System.Drawing.Point(0, 28);
            this.pnlCard.Size = new System.Drawing.Size(564, 321);
            // 
            // recSource
            // 
            this.recSource.DataSource = typeof(MELDADEX.RMS.BO.borAccountTypeEdit);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Location = new System.Drawing.Point(19, 37);
            this.lblDescription.MaximumSize = new System.Drawing.Size(125, 0);
            this.lblDescription.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(125, 13);
            this.lblDescription.TabIndex = 52;
            this.lblDescription.Text = "&Account type description";
            // 
            // txtDescription
            // 
            this.txtDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Description", true));
            this.txtDescription.Location = new System.Drawing.Point(20, 56);
            this.txtDescription.MaxLength = 20;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(276, 21);
            this.txtDescription.TabIndex = 53;
            // 
            // lblMinimumpayment
            // 
            this.lblMinimumpayment.AutoSize = true;
            this.lblMinimumpayment.BackColor = System.Drawing.Color.Transparent;
            this.lblMinimumpayment.Location = new System.Drawing.Point(306, 34);
            this.lblMinimumpayment.MaximumSize = new System.Drawing.Size(125, 0);
            this.lblMinimumpayment.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblMinimumpayment.Name = "lblMinimumpayment";
            this.lblMinimumpayment.Size = new System.Drawing.Size(125, 13);
            this.lblMinimumpayment.TabIndex = 57;
            this.lblMinimumpayment.Text = "&Minimum payment";
            // 
            // lblInvoices
            // 
            this.lblInvoices.AutoSize = true;
            this.lblInvoices.BackColor = System.Drawing.Color.Transparent;
            this.lblInvoices.Location = new System.Drawing.Point(15, 24);
            this.lblInvoices.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblInvoices.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblInvoices.Name = "lblInvoices";
            this.lblInvoices.Size = new System.Drawing.Size(219, 39);
            this.lblInvoices.TabIndex = 58;
            this.lblInvoices.Text = "Revolving type where invoices are due a number of days after the day of the month" +
    " specified in configuration as the closing date.";
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.AutoSize = true;
            this.lblInvoiceType.BackColor = System.Drawing.Color.Transparent;
            this.lblInvoiceType.Location = new System.Drawing.Point(15, 120);
            this.lblInvoiceType.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblInvoiceType.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new System.Drawing.Size(195, 26);
            this.lblInvoiceType.TabIndex = 59;
            this.lblInvoiceType.Text = "Invoices type where invoices are due a number of days after the invoice date.";
            // 
            // lblClosingDays
            // 
            this.lblClosingDays.AutoSize = true;
            this.lblClosingDays.BackColor = System.Drawing.Color.Transparent;
            this.lblClosingDays.Location = new System.Drawing.Point(233, 76);
            this.lblClosingDays.MaximumSize = new System.Drawing.Size(50, 0);
            this.lblClosingDays.MinimumSize = new System.Drawing.Size(20, 0);
            this.lblClosingDays.Name = "lblClosingDays";
            this.lblClosingDays.Size = new System.Drawing.Size(31, 13);
            this.lblClosingDays.TabIndex = 61;
            this.lblClosingDays.Text = "Days";
            // 
            // lblMinimumFinanceCharge
            // 
            this.lblMinimumFinanceCharge.AutoSize = true;
            this.lblMinimumFinanceCharge.BackColor = System.Drawing.Color.Transparent;
            this.lblMinimumFinanceCharge.Location = new System.Drawing.Point(9, 61);
            this.lblMinimumFinanceCharge.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblMinimumFinanceCharge.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblMinimumFinanceCharge.Name = "lblMinimumFinanceCharge";
            this.lblMinimumFinanceCharge.Size = new System.Drawing.Size(126, 13);
            this.lblMinimumFinanceCharge.TabIndex = 65;
            this.lblMinimumFinanceCharge.Text = "Minimum Finance Charge";
            // 
            // lblInterestRate
            // 
            this.lblInterestRate.AutoSize = true;
            this.lblInterestRate.BackColor = System.Drawing.Color.Transparent;
            this.lblInterestRate.Location = new System.Drawing.Point(9, 94);
            this.lblInterestRate.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblInterestRate.MinimumSize = new System.Drawing.Size(125, 0);
            this.lblInterestRate.Name = "lblInterestRate";
            this.lblInterestRate.Size = new System.Drawing.Size(125, 13);
            this.lblInterestRate.TabIndex = 66;
            this.lblInterestRate.Text = "Annual Interest Rate  ";
            // 
            // lblInterest
            // 
            this.lblInterest.AutoSize = true;
            this.lblInterest.BackColor = System.Drawing.Color.Transparent;
            this.lblInterest.Location = new System.Drawing.Point(215, 94);
            this.lblInterest.MaximumSize = new System.Drawing.Size(80, 0);
            this.lblInterest.MinimumSize = new System.Drawing.Size(30, 0);
            this.lblInterest.Name = "lblInterest";
            this.lblInterest.Size = new System.Drawing.Size(30, 13);
            this.lblInterest.TabIndex = 67;
            this.lblInterest.Text = "%";
            // 
            // txtClosingDate
            // 
            this.txtClosingDate.Location = new System.Drawing.Point(178, 76);
            this.txtClosingDate.MaxLength = 20;
            this.txtClosingDate.Name = "txtClosingDate";
            this.txtClosingDate.Size = new System.Drawing.Size(40, 21);
            this.txtClosingDate.TabIndex = 68;
            // 
            // txtInvoiceDate
            // 
            this.txtInvoiceDate.Location = new System.Drawing.Point(178, 163);
            this.txtInvoiceDate.MaxLength = 20;
            this.txtInvoiceDate.Name = "txtInvoiceDate";
            this.txtInvoiceDate.Size = new System.Drawing.Size(40, 21);
            this.txtInvoiceDate.TabIndex = 69;
            // 
            // ultFinanceCharges
            // 
            this.ultFinanceCharges.Controls.Add(this.txtFinanceCharge);
            this.ultFinanceCharges.Controls.Add(this.chkFinanceCharges);
            this.ultFinanceCharges.Controls.Add(this.txtInterestRate);
            this.ultFinanceCharges.Controls.Add(this.lblInterest);
            this.ultFinanceCharges.Controls.Add(this.lblInterestRate);
            this.ultFinanceCharges.Controls.Add(this.lblMinimumFinanceCharge);
            this.ultFinanceCharges.Location = new System.Drawing.Point(309, 94);
            this.ultFinanceCharges.Name = "ultFinanceCharges";
            this.ultFinanceCharges.Size = new System.Drawing.Size(243, 132);
            this.ultFinanceCharges.TabIndex = 70;
            this.ultFinanceCharges.Text = "Finance Charges";
            // 
            // txtFinanceCharge
            // 
            this.txtFinanceCharge.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource, "MinimumFinanceCharge", true));
            this.txtFinanceCharge.Location = new System.Drawing.Point(152, 57);
            this.txtFinanceCharge.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.txtFinanceCharge.Name = "txtFinanceCharge";
            this.txtFinanceCharge.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtFinanceCharge.Size = new System.Drawing.Size(48, 21);
            this.txtFinanceCharge.TabIndex = 73;
            // 
            // chkFinanceCharges
            // 
            this.chkFinanceCharges.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.recSource, "ApplyFinanceChargesOnFinanceCharges", true));
            this.chkFinanceCharges.Location = new System.Drawing.Point(9, 24);
            this.chkFinanceCharges.Name = "chkFinanceCharges";
            this.chkFinanceCharges.Size = new System.Drawing.Size(197, 21);
            this.chkFinanceCharges.TabIndex = 72;
            this.chkFinanceCharges.Text = "Apply charges on finance charges";
            // 
            // txtInterestRate
            // 
            this.txtInterestRate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "AnnualInterestRate", true));
            this.txtInterestRate.Location = new System.Drawing.Point(152, 90);
            this.txtInterestRate.MaxLength = 20;
            this.txtInterestRate.Name = "txtInterestRate";
            this.txtInterestRate.Size = new System.Drawing.Size(48, 21);
            this.txtInterestRate.TabIndex = 71;
            // 
            // ultDueDates
            // 
            this.ultDueDates.Controls.Add(this.rdInvoiceDate);
            this.ultDueDates.Controls.Add(this.rdClosingDate);
            this.ultDueDates.Controls.Add(this.lblInvoiceDays);
            this.ultDueDates.Controls.Add(this.txtInvoiceDate);
            this.ultDueDates.Controls.Add(this.txtClosingDate);
            this.ultDueDates.Controls.Add(this.lblClosingDays);
            this.ultDueDates.Controls.Add(this.lblInvoiceType);
            this.ultDueDates.Controls.Add(this.lblInvoices);
            this.ultDueDates.Location = new System.Drawing.Point(20, 94);
            this.ultDueDates.Name = "ultDueDates";
            this.ultDueDates.Size = new System.Drawing.Size(276, 213);
            this.ultDueDates.TabIndex = 71;
            this.ultDueDates.Text = "Due Dates";
            // 
            // rdInvoiceDate
            // 
            this.rdInvoiceDate.AutoSize = true;
            this.rdInvoiceDate.Checked = true;
            this.rdInvoiceDate.Location = new System.Drawing.Point(15, 165);
            this.rdInvoiceDate.Name = "rdInvoiceDate";
            this.rdInvoiceDate.Size = new System.Drawing.Size(155, 17);
            this.rdInvoiceDate.TabIndex = 73;
            this.rdInvoiceDate.TabStop = true;
            this.rdInvoiceDate.Text = "Due after invoice date plus ";
            this.rdInvoiceDate.UseVisualStyleBackColor = true;
            this.rdInvoiceDate.CheckedChanged += new System.EventHandler(this.rdInvoiceDate_CheckedChanged);
            // 
            // rdClosingDate
            // 
            this.rdClosingDate.AutoSize = true;
            this.rdClosingDate.Location = new System.Drawing.Point(15, 78);
            this.rdClosingDate.Name = "rdClosingDate";
            this.rdClosingDate.Size = new System.Drawing.Size(154, 17);
            this.rdClosingDate.TabIndex = 72;
            this.rdClosingDate.Text = "Due after closing date plus ";
            this.rdClosingDate.UseVisualStyleBackColor = true;
            this.rdClosingDate.CheckedChanged += new System.EventHandler(this.rdClosingDate_CheckedChanged);
            // 
            // lblInvoiceDays
            // 
            this.lblInvoiceDays.AutoSize = true;
            this.lblInvoiceDays.BackColor = System.Drawing.Color.Transparent;
            this.lblInvoiceDays.Location = new System.Drawing.Point(233, 163);
            this.lblInvoiceDays.MaximumSize = new System.Drawing.Size(80, 0);
            this.lblInvoiceDays.MinimumSize = new System.Drawing.Size(20, 0);
            this.lblInvoiceDays.Name = "lblInvoiceDays";
            this.lblInvoiceDays.Size = new System.Drawing.Size(31, 13);
            this.lblInvoiceDays.TabIndex = 70;
            this.lblInvoiceDays.Text = "Days";
            // 
            // txtMinimumPayment
            // 
            this.txtMinimumPayment.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource, "MinimumPayment", true));
            this.txtMinimumPayment.Location = new System.Drawing.Point(309, 55);
            this.txtMinimumPayment.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.txtMinimumPayment.Name = "txtMinimumPayment";
            this.txtMinimumPayment.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtMinimumPayment.Size = new System.Drawing.Size(100, 21);
            this.txtMinimumPayment.TabIndex = 72;
            // 
            // frmAccountType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 349);
            this.Name = "frmAccountType";
            this.RightToLeftLayout = true;
            this.Text = "Account Type";
            this.pnlCard.ResumeLayout(false);
            this.pnlCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClosingDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultFinanceCharges)).EndInit();
            this.ultFinanceCharges.ResumeLayout(false);
            this.ultFinanceCharges.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinanceCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFinanceCharges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInterestRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultDueDates)).EndInit();
            this.ultDueDates.ResumeLayout(false);
            this.ultDueDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimumPayment)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblDescription;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription;
        private System.Windows.Forms.Label lblMinimumpayment;
        private System.Windows.Forms.Label lblInvoices;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Label lblClosingDays;
        private System.Windows.Forms.Label lblInterestRate;
        private System.Windows.Forms.Label lblMinimumFinanceCharge;
        private System.Windows.Forms.Label lblInterest;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtInvoiceDate;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtClosingDate;
        private Infragistics.Win.Misc.UltraGroupBox ultFinanceCharges;
        private Infragistics.Win.Misc.UltraGroupBox ultDueDates;
        private System.Windows.Forms.Label lblInvoiceDays;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtInterestRate;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFinanceCharges;
        private System.Windows.Forms.RadioButton rdInvoiceDate;
        private System.Windows.Forms.RadioButton rdClosingDate;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtMinimumPayment;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtFinanceCharge;
    }
}
