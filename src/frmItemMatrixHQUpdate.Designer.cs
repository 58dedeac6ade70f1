namespace MELDADEX.RMS.Forms
{
    partial class frmItemMatrixHQUpdate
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
            this.cmdOK = new Infragistics.Win.Misc.UltraButton();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.optWksh1 = new System.Windows.Forms.RadioButton();
            this.optWksh0 = new System.Windows.Forms.RadioButton();
            this.optWksh2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(71, 101);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(152, 101);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            // 
            // optWksh1
            // 
            this.optWksh1.AutoSize = true;
            this.optWksh1.Location = new System.Drawing.Point(12, 40);
            this.optWksh1.Name = "optWksh1";
            this.optWksh1.Size = new System.Drawing.Size(111, 17);
            this.optWksh1.TabIndex = 1;
            this.optWksh1.TabStop = true;
            this.optWksh1.Text = "Create Worksheet";
            this.optWksh1.UseVisualStyleBackColor = true;
            // 
            // optWksh0
            // 
            this.optWksh0.AutoSize = true;
            this.optWksh0.Location = new System.Drawing.Point(12, 17);
            this.optWksh0.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.optWksh0.Name = "optWksh0";
            this.optWksh0.Size = new System.Drawing.Size(175, 17);
            this.optWksh0.TabIndex = 0;
            this.optWksh0.TabStop = true;
            this.optWksh0.Text = "Create and Approve Worksheet";
            this.optWksh0.UseVisualStyleBackColor = true;
            // 
            // optWksh2
            // 
            this.optWksh2.AutoSize = true;
            this.optWksh2.Location = new System.Drawing.Point(12, 63);
            this.optWksh2.Name = "optWksh2";
            this.optWksh2.Size = new System.Drawing.Size(112, 17);
            this.optWksh2.TabIndex = 2;
            this.optWksh2.TabStop = true;
            this.optWksh2.Text = "Update Items Only";
            this.optWksh2.UseVisualStyleBackColor = true;
            // 
            // frmItemMatrixHQUpdate
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(234, 128);
            this.Controls.Add(this.optWksh2);
            this.Controls.Add(this.optWksh1);
            this.Controls.Add(this.optWksh0);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmItemMatrixHQUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HQ Item Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton cmdOK;
        private Infragistics.Win.Misc.UltraButton cmdCancel;
        private System.Windows.Forms.RadioButton optWksh1;
        private System.Windows.Forms.RadioButton optWksh0;
        private System.Windows.Forms.RadioButton optWksh2;
    }
}
