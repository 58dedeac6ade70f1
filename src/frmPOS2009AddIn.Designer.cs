namespace MELDADEX.RMS.Forms {
	partial class frmPOS2009AddIn {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTCP1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmdTest = new Infragistics.Win.Misc.UltraButton();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.recSource = new System.Windows.Forms.BindingSource(this.components);
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblAuth = new System.Windows.Forms.Label();
			this.ultraTC = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTCP0 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.cmdOK = new Infragistics.Win.Misc.UltraButton();
			this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
			this.ultraTCP1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTC)).BeginInit();
			this.ultraTC.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTCP1
			// 
			this.ultraTCP1.Controls.Add(this.cmdTest);
			this.ultraTCP1.Controls.Add(this.lblPassword);
			this.ultraTCP1.Controls.Add(this.txtPassword);
			this.ultraTCP1.Controls.Add(this.lblUser);
			this.ultraTCP1.Controls.Add(this.txtUser);
			this.ultraTCP1.Controls.Add(this.lblAuth);
			this.ultraTCP1.Location = new System.Drawing.Point(1, 23);
			this.ultraTCP1.Name = "ultraTCP1";
			this.ultraTCP1.Size = new System.Drawing.Size(387, 224);
			// 
			// cmdTest
			// 
			this.cmdTest.AcceptsFocus = false;
			this.cmdTest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
			this.cmdTest.Location = new System.Drawing.Point(305, 59);
			this.cmdTest.Name = "cmdTest";
			this.cmdTest.Size = new System.Drawing.Size(75, 23);
			this.cmdTest.TabIndex = 5;
			this.cmdTest.Text = "&Test";
			this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
			// 
			// lblPassword
			// 
			this.lblPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblPassword.Location = new System.Drawing.Point(25, 63);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(84, 20);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password";
			// 
			// txtPassword
			// 
			this.txtPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "CredentialPassword", true));
			this.txtPassword.Location = new System.Drawing.Point(115, 59);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(156, 21);
			this.txtPassword.TabIndex = 4;
			this.txtPassword.Text = "1";
			// 
			// recSource
			// 
			this.recSource.DataSource = typeof(MELDADEX.RMS.BO.boPOS2009AddIn);
			// 
			// lblUser
			// 
			this.lblUser.BackColor = System.Drawing.Color.Transparent;
			this.lblUser.Location = new System.Drawing.Point(25, 36);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(84, 20);
			this.lblUser.TabIndex = 1;
			this.lblUser.Text = "User name";
			// 
			// txtUser
			// 
			this.txtUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "CredentialUser", true));
			this.txtUser.Location = new System.Drawing.Point(115, 32);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(156, 21);
			this.txtUser.TabIndex = 2;
			this.txtUser.Text = "1";
			// 
			// lblAuth
			// 
			this.lblAuth.AutoSize = true;
			this.lblAuth.BackColor = System.Drawing.Color.Transparent;
			this.lblAuth.Location = new System.Drawing.Point(5, 10);
			this.lblAuth.MaximumSize = new System.Drawing.Size(100, 0);
			this.lblAuth.MinimumSize = new System.Drawing.Size(100, 0);
			this.lblAuth.Name = "lblAuth";
			this.lblAuth.Size = new System.Drawing.Size(100, 13);
			this.lblAuth.TabIndex = 0;
			this.lblAuth.Text = "Authentication";
			// 
			// ultraTC
			// 
			this.ultraTC.Controls.Add(this.ultraTCP0);
			this.ultraTC.Controls.Add(this.ultraTCP1);
			this.ultraTC.Location = new System.Drawing.Point(3, 3);
			this.ultraTC.Name = "ultraTC";
			this.ultraTC.SharedControlsPage = this.ultraTCP0;
			this.ultraTC.Size = new System.Drawing.Size(391, 250);
			this.ultraTC.TabIndex = 2;
			ultraTab1.Key = "DB";
			ultraTab1.TabPage = this.ultraTCP1;
			ultraTab1.Text = "Database";
			this.ultraTC.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
			// 
			// ultraTCP0
			// 
			this.ultraTCP0.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTCP0.Name = "ultraTCP0";
			this.ultraTCP0.Size = new System.Drawing.Size(387, 224);
			// 
			// cmdOK
			// 
			this.cmdOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
			this.cmdOK.Location = new System.Drawing.Point(238, 256);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(319, 256);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 23);
			this.cmdCancel.TabIndex = 0;
			this.cmdCancel.Text = "Cancel";
			// 
			// frmPOS2009AddIn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(396, 283);
			this.Controls.Add(this.ultraTC);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPOS2009AddIn";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "POS Add-In";
			this.ultraTCP1.ResumeLayout(false);
			this.ultraTCP1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTC)).EndInit();
			this.ultraTC.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTC;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTCP0;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTCP1;
		private Infragistics.Win.Misc.UltraButton cmdOK;
		private Infragistics.Win.Misc.UltraButton cmdCancel;
		private System.Windows.Forms.Label lblAuth;
		private System.Windows.Forms.Label lblPassword;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
		private System.Windows.Forms.Label lblUser;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUser;
		private System.Windows.Forms.BindingSource recSource;
		private Infragistics.Win.Misc.UltraButton cmdTest;
	}
}
