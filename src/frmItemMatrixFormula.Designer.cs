namespace MELDADEX.RMS.Forms
{
    partial class frmItemMatrixFormula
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmItemMatrixFormula));
            this.lblFiled = new System.Windows.Forms.Label();
            this.cmbField = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblFormula = new System.Windows.Forms.Label();
            this.cmbFormula = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblRounding = new System.Windows.Forms.Label();
            this.cmbRounding = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.optApplyTo1 = new System.Windows.Forms.RadioButton();
            this.optApplyTo2 = new System.Windows.Forms.RadioButton();
            this.cmbOperator = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.numFormula = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblApplyTo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormula)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRounding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFormula)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTB
            // 
            this.ultraTB.MenuSettings.ForceSerialization = true;
            appearance1.Image = "SelneRia_Large 32.ico";
            this.ultraTB.Ribbon.ApplicationMenu2010.ContentArea.Settings.Appearance = appearance1;
            appearance2.Image = "SelneRia_Large 32.ico";
            this.ultraTB.Ribbon.ApplicationMenu2010.HeaderAppearance = appearance2;
            this.ultraTB.Ribbon.Visible = true;
            this.ultraTB.ToolbarSettings.ForceSerialization = true;
            // 
            // lblFiled
            // 
            this.lblFiled.AutoSize = true;
            this.lblFiled.Location = new System.Drawing.Point(14, 165);
            this.lblFiled.Name = "lblFiled";
            this.lblFiled.Size = new System.Drawing.Size(32, 13);
            this.lblFiled.TabIndex = 0;
            this.lblFiled.Text = "Field:";
            // 
            // cmbField
            // 
            this.cmbField.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cmbField.LimitToList = true;
            this.cmbField.Location = new System.Drawing.Point(121, 162);
            this.cmbField.Name = "cmbField";
            this.cmbField.Size = new System.Drawing.Size(163, 21);
            this.cmbField.TabIndex = 1;
            // 
            // lblFormula
            // 
            this.lblFormula.AutoSize = true;
            this.lblFormula.Location = new System.Drawing.Point(14, 193);
            this.lblFormula.Name = "lblFormula";
            this.lblFormula.Size = new System.Drawing.Size(47, 13);
            this.lblFormula.TabIndex = 2;
            this.lblFormula.Text = "Formula:";
            // 
            // cmbFormula
            // 
            this.cmbFormula.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cmbFormula.LimitToList = true;
            this.cmbFormula.Location = new System.Drawing.Point(121, 189);
            this.cmbFormula.Name = "cmbFormula";
            this.cmbFormula.Size = new System.Drawing.Size(163, 21);
            this.cmbFormula.TabIndex = 3;
            // 
            // lblRounding
            // 
            this.lblRounding.AutoSize = true;
            this.lblRounding.Location = new System.Drawing.Point(14, 220);
            this.lblRounding.Name = "lblRounding";
            this.lblRounding.Size = new System.Drawing.Size(56, 13);
            this.lblRounding.TabIndex = 6;
            this.lblRounding.Text = "Rounding:";
            // 
            // cmbRounding
            // 
            this.cmbRounding.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cmbRounding.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbRounding.LimitToList = true;
            this.cmbRounding.Location = new System.Drawing.Point(121, 216);
            this.cmbRounding.Name = "cmbRounding";
            this.cmbRounding.Size = new System.Drawing.Size(163, 21);
            this.cmbRounding.TabIndex = 7;
            // 
            // optApplyTo1
            // 
            this.optApplyTo1.AutoSize = true;
            this.optApplyTo1.Location = new System.Drawing.Point(121, 248);
            this.optApplyTo1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.optApplyTo1.Name = "optApplyTo1";
            this.optApplyTo1.Size = new System.Drawing.Size(164, 17);
            this.optApplyTo1.TabIndex = 16;
            this.optApplyTo1.TabStop = true;
            this.optApplyTo1.Text = "Apply formula to this selection";
            this.optApplyTo1.UseVisualStyleBackColor = true;
            // 
            // optApplyTo2
            // 
            this.optApplyTo2.AutoSize = true;
            this.optApplyTo2.Location = new System.Drawing.Point(121, 271);
            this.optApplyTo2.Name = "optApplyTo2";
            this.optApplyTo2.Size = new System.Drawing.Size(208, 17);
            this.optApplyTo2.TabIndex = 17;
            this.optApplyTo2.TabStop = true;
            this.optApplyTo2.Text = " Apply formula to all rows in this column";
            this.optApplyTo2.UseVisualStyleBackColor = true;
            // 
            // cmbOperator
            // 
            this.cmbOperator.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.cmbOperator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbOperator.LimitToList = true;
            this.cmbOperator.Location = new System.Drawing.Point(290, 189);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(48, 21);
            this.cmbOperator.TabIndex = 4;
            // 
            // numFormula
            // 
            this.numFormula.Location = new System.Drawing.Point(344, 189);
            this.numFormula.Name = "numFormula";
            this.numFormula.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numFormula.Size = new System.Drawing.Size(92, 21);
            this.numFormula.TabIndex = 5;
            this.numFormula.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            // 
            // lblApplyTo
            // 
            this.lblApplyTo.AutoSize = true;
            this.lblApplyTo.Location = new System.Drawing.Point(14, 250);
            this.lblApplyTo.Name = "lblApplyTo";
            this.lblApplyTo.Size = new System.Drawing.Size(48, 13);
            this.lblApplyTo.TabIndex = 15;
            this.lblApplyTo.Text = "Apply to:";
            // 
            // frmItemMatrixFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 314);
            this.Controls.Add(this.lblApplyTo);
            this.Controls.Add(this.numFormula);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.optApplyTo2);
            this.Controls.Add(this.optApplyTo1);
            this.Controls.Add(this.lblRounding);
            this.Controls.Add(this.cmbRounding);
            this.Controls.Add(this.lblFormula);
            this.Controls.Add(this.cmbFormula);
            this.Controls.Add(this.lblFiled);
            this.Controls.Add(this.cmbField);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmItemMatrixFormula";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formula";
            this.Controls.SetChildIndex(this.cmbField, 0);
            this.Controls.SetChildIndex(this.lblFiled, 0);
            this.Controls.SetChildIndex(this.cmbFormula, 0);
            this.Controls.SetChildIndex(this.lblFormula, 0);
            this.Controls.SetChildIndex(this.cmbRounding, 0);
            this.Controls.SetChildIndex(this.lblRounding, 0);
            this.Controls.SetChildIndex(this.optApplyTo1, 0);
            this.Controls.SetChildIndex(this.optApplyTo2, 0);
            this.Controls.SetChildIndex(this.cmbOperator, 0);
            this.Controls.SetChildIndex(this.numFormula, 0);
            this.Controls.SetChildIndex(this.lblApplyTo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormula)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRounding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFormula)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFiled;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbField;
        private System.Windows.Forms.Label lblFormula;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbFormula;
        private System.Windows.Forms.Label lblRounding;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbRounding;
        private System.Windows.Forms.RadioButton optApplyTo1;
        private System.Windows.Forms.RadioButton optApplyTo2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbOperator;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numFormula;
        private System.Windows.Forms.Label lblApplyTo;
    }
}
