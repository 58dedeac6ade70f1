/*
 * A card form that edits SMTP settings held in a boCommunication object. The context constructor
 * creates the object, wraps recSource1 in a BindingSrcExt with change notification, fills the
 * authentication combo, and enables saving only with EDIT access. Open must be called before the
 * form is shown: it loads the settings, binds them, and sets which fields are read-only. Whenever
 * the authentication field changes, user, password and domain become read-only unless the method
 * is LOGIN. SAVE1 saves and closes with OK, and errors from any step are reported in a dialog.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.APP.Common.rhCommunication;

namespace MELDADEX.RMS.Forms
{
	/// <summary>
	/// Summary description for frmCommunication.
	/// </summary>
	public class frmCommunication : frmBaseCard
	{
		public const int FORM_ID = 901003095;
		
		private readonly ModuleContext CTX;
		private readonly boCommunication BO;
		private readonly BindingSrcExt BE;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTC;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTCP0;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTCP1;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numPortNumber;
		private System.Windows.Forms.Label lblServer;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtServer;
		private System.Windows.Forms.Label lblPortNumber;
		private System.Windows.Forms.Label lblAuth;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbAuth;
		private System.Windows.Forms.Label lblDomain;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDomain;
		private System.Windows.Forms.Label lblPassword;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
		private System.Windows.Forms.Label lblUser;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUser;
		private System.Windows.Forms.BindingSource recSource1;
		private System.Windows.Forms.Label lblEMail;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEMail;
		
		public static string FORM_NAME { get { return ResRmsText.Text("FRM_COMMUNICATION"); } }

		/// <summary>
		/// This constructor leaves CTX, BO and BE null. It only builds the controls and sets their
		/// labels.
		/// </summary>
		public frmCommunication()
		{
			InitializeComponent();
			AssignLabel();
		}

		public frmCommunication(ModuleContext context)
			: base(context)
		{
			FormID = FORM_ID;
			CTX = context;
			BO = (boCommunication)ObjectFactory.GetObject(typeof(boCommunication), context.Context);
			InitializeComponent();
			// BE is created after InitializeComponent because recSource1 only exists once that
			// method has run.
			BE = new BindingSrcExt(recSource1);
			BE.ChangeNotification = true;
			BE.FieldChanged += new FieldChangedEventHandler(FieldChanged);
			KeyUp += frmCommunication_KeyUp;
			FormOptionText.StringToValueListCollection(typeof(SmtpAuthenticationMethod), cmbAuth.Items, Option.Text.SmtpAuthentication(false));

			// Without EDIT access the form still opens, but SAVE1 stays disabled.
			btnRecSave1.SharedProps.Enabled = BO.AccessOK(AccessTokenType.EDIT);

			Text = frmCommunication.FORM_NAME;
			btnRecSave2.SharedProps.Visible = false;
			btnRecSave3.SharedProps.Visible = false;
			btnRefresh.SharedProps.Visible = false;
			ToolBar.Ribbon.Tabs["HOME"].Groups["NAV"].Visible = false;

			// AssignLabel runs last, so its Text assignment replaces the FORM_NAME that was set
			// above.
			AssignLabel();
		}

		private void AssignLabel()
		{
			Text = AppResource.TAB_COMMINICATION;
			ultraTC.Tabs[0].Text = AppResource.LBL_SMTP_SERVER;

			lblServer.Text = AppResource.LBL_SERVER_ADDRESS + ":";
			lblPortNumber.Text = AppResource.LBL_PORT_NO + ":";
			lblAuth.Text = AppResource.LBL_AUTH + ":";
			lblUser.Text = AppResource.LBL_USER_NAME + ":";
			lblPassword.Text = AppResource.COL_PASSWORD + ":";
			lblDomain.Text = AppResource.LBL_DOMAIN + ":";
			lblEMail.Text = AppResource.LBL_SYSTEM_EMAIL + ":";
		}

		/// <summary>
		/// A load failure is reported and returns false, so the card is not shown over settings
		/// that were not loaded.
		/// </summary>
		public bool Open()
		{
			try
			{
				BO.Load();
			}
			catch (Exception ex)
			{
				Dialog.HandleError(this, ex);
				return false;
			}		
			// Binding happens only after a successful load. The read-only state is then synced to
			// the loaded authentication value, because no field-change event has fired yet.
			recSource1.DataSource = BO;
			SmtpAuthenticationChanged();
			return true;
		}

		protected override void ToolbarClicked(ToolClickEventArgs e)
		{
			try
			{
				switch (e.Tool.Key)
				{
					case "SAVE1":
						// If Save throws, DialogResult is never set, the error is shown, and the
						// form stays open for another try.
						BO.Save();
						DialogResult = DialogResult.OK;
						break;
					case "CLOSE":
						Close();
						break;
				}
			}
			catch (Exception ex)
			{
				Dialog.HandleError(this, ex);
			}
		}

		private void SmtpAuthenticationChanged()
		{
			// Every method other than LOGIN makes the user, password and domain fields read-only.
			var readOnly = BO.SmtpAuthentication != SmtpAuthenticationMethod.LOGIN;
			txtUser.ReadOnly = readOnly;
			txtPassword.ReadOnly = readOnly;
			txtDomain.ReadOnly = readOnly;
		}

		private void FieldChanged(object sender, FieldChangedEventArgs e)
		{
			try
			{
				// A null field name is treated as a change to any field, so the read-only state is
				// recalculated then as well.
				if (e.FieldName == null || e.FieldName == "SmtpAuthentication")
				{
					SmtpAuthenticationChanged();
				}
			}
			catch (Exception ex)
			{
				Dialog.HandleError(this, ex);
			}		
		}

		private void frmCommunication_KeyUp(object sender, KeyEventArgs e)
		{
			FormHelper.HandleEscapeKey(this, e);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if (disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer Generated Code

		/// <summary>
		/// Each editor binds to a boCommunication property through recSource1. The authentication
		/// combo uses OnPropertyChanged, so the bound value updates as soon as a selection is made.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommunication));
			this.ultraTCP1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblEMail = new System.Windows.Forms.Label();
			this.txtEMail = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.recSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.lblDomain = new System.Windows.Forms.Label();
			this.txtDomain = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblAuth = new System.Windows.Forms.Label();
			this.cmbAuth = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.numPortNumber = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lblServer = new System.Windows.Forms.Label();
			this.txtServer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblPortNumber = new System.Windows.Forms.Label();
			this.ultraTC = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTCP0 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.pnlCard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
			this.ultraTCP1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEMail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbAuth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPortNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTC)).BeginInit();
			this.ultraTC.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlCard
			// 
			this.pnlCard.Controls.Add(this.ultraTC);
			this.pnlCard.Location = new System.Drawing.Point (8, 151);
			this.pnlCard.Size = new System.Drawing.Size(397, 254);
			// 
			// ultraTCP1
			// 
			this.ultraTCP1.Controls.Add(this.lblEMail);
			this.ultraTCP1.Controls.Add(this.txtEMail);
			this.ultraTCP1.Controls.Add(this.lblDomain);
			this.ultraTCP1.Controls.Add(this.txtDomain);
			this.ultraTCP1.Controls.Add(this.lblPassword);
			this.ultraTCP1.Controls.Add(this.txtPassword);
			this.ultraTCP1.Controls.Add(this.lblUser);
			this.ultraTCP1.Controls.Add(this.txtUser);
			this.ultraTCP1.Controls.Add(this.lblAuth);
			this.ultraTCP1.Controls.Add(this.cmbAuth);
			this.ultraTCP1.Controls.Add(this.numPortNumber);
			this.ultraTCP1.Controls.Add(this.lblServer);
			this.ultraTCP1.Controls.Add(this.txtServer);
			this.ultraTCP1.Controls.Add(this.lblPortNumber);
			this.ultraTCP1.Location = new System.Drawing.Point(1, 23);
			this.ultraTCP1.Name = "ultraTCP1";
			this.ultraTCP1.Size = new System.Drawing.Size(387, 224);
			// 
			// lblEMail
			// 
			this.lblEMail.BackColor = System.Drawing.Color.Transparent;
			this.lblEMail.Location = new System.Drawing.Point(5, 182);
			this.lblEMail.Name = "lblEMail";
			this.lblEMail.Size = new System.Drawing.Size(96, 20);
			this.lblEMail.TabIndex = 20;
			this.lblEMail.Text = "System E-Mail";
			// 
			// txtEMail
			// 
			this.txtEMail.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource1, "SmtpEMail", true));
			this.txtEMail.Location = new System.Drawing.Point(112, 178);
			this.txtEMail.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
			this.txtEMail.Name = "txtEMail";
			this.txtEMail.Size = new System.Drawing.Size(268, 21);
			this.txtEMail.TabIndex = 21;
			this.txtEMail.Text = "1";
			//
			// recSource1
			//
			this.recSource1.DataSource = typeof(MELDADEX.RMS.BO.boCommunication);
			// 
			// lblDomain
			// 
			this.lblDomain.BackColor = System.Drawing.Color.Transparent;
			this.lblDomain.Location = new System.Drawing.Point(25, 150);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(84, 20);
			this.lblDomain.TabIndex = 16;
			this.lblDomain.Text = "Domain";
			// 
			// txtDomain
			// 
			this.txtDomain.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource1, "SmtpDomain", true));
			this.txtDomain.Location = new System.Drawing.Point(112, 146);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(156, 21);
			this.txtDomain.TabIndex = 17;
			this.txtDomain.Text = "1";
			// 
			// lblPassword
			// 
			this.lblPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblPassword.Location = new System.Drawing.Point(25, 123);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(84, 20);
			this.lblPassword.TabIndex = 14;
			this.lblPassword.Text = "Password";
			// 
			// txtPassword
			// 
			this.txtPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource1, "SmtpPassword", true));
			this.txtPassword.Location = new System.Drawing.Point(112, 119);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(156, 21);
			this.txtPassword.TabIndex = 15;
			this.txtPassword.Text = "1";
			// 
			// lblUser
			// 
			this.lblUser.BackColor = System.Drawing.Color.Transparent;
			this.lblUser.Location = new System.Drawing.Point(25, 96);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(84, 20);
			this.lblUser.TabIndex = 12;
			this.lblUser.Text = "User name";
			// 
			// txtUser
			// 
			this.txtUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource1, "SmtpUser", true));
			this.txtUser.Location = new System.Drawing.Point(112, 92);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(156, 21);
			this.txtUser.TabIndex = 13;
			this.txtUser.Text = "1";
			// 
			// lblAuth
			// 
			this.lblAuth.AutoSize = true;
			this.lblAuth.BackColor = System.Drawing.Color.Transparent;
			this.lblAuth.Location = new System.Drawing.Point(5, 69);
			this.lblAuth.MaximumSize = new System.Drawing.Size(100, 0);
			this.lblAuth.MinimumSize = new System.Drawing.Size(100, 0);
			this.lblAuth.Name = "lblAuth";
			this.lblAuth.Size = new System.Drawing.Size(100, 13);
			this.lblAuth.TabIndex = 10;
			this.lblAuth.Text = "Authentication";
			// 
			// cmbAuth
			// 
			this.cmbAuth.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource1, "SmtpAuthentication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cmbAuth.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbAuth.Location = new System.Drawing.Point(112, 65);
			this.cmbAuth.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
			this.cmbAuth.Name = "cmbAuth";
			this.cmbAuth.Size = new System.Drawing.Size(156, 21);
			this.cmbAuth.TabIndex = 11;
			// 
			// numPortNumber
			// 
			this.numPortNumber.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource1, "SmtpPort", true));
			this.numPortNumber.Location = new System.Drawing.Point(112, 33);
			this.numPortNumber.MinValue = 0;
			this.numPortNumber.Name = "numPortNumber";
			this.numPortNumber.PromptChar = ' ';
			this.numPortNumber.Size = new System.Drawing.Size(100, 21);
			this.numPortNumber.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.numPortNumber.TabIndex = 3;
			// 
			// lblServer
			// 
			this.lblServer.BackColor = System.Drawing.Color.Transparent;
			this.lblServer.Location = new System.Drawing.Point(5, 10);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(96, 20);
			this.lblServer.TabIndex = 0;
			this.lblServer.Text = "Server Address";
			// 
			// txtServer
			// 
			this.txtServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource1, "SmtpServer", true));
			this.txtServer.Location = new System.Drawing.Point(112, 6);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(268, 21);
			this.txtServer.TabIndex = 1;
			this.txtServer.Text = "1";
			// 
			// lblPortNumber
			// 
			this.lblPortNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblPortNumber.Location = new System.Drawing.Point(5, 37);
			this.lblPortNumber.Name = "lblPortNumber";
			this.lblPortNumber.Size = new System.Drawing.Size(96, 20);
			this.lblPortNumber.TabIndex = 2;
			this.lblPortNumber.Text = "Port Number";
			// 
			// ultraTC
			// 
			this.ultraTC.Controls.Add(this.ultraTCP0);
			this.ultraTC.Controls.Add(this.ultraTCP1);
			this.ultraTC.Location = new System.Drawing.Point(3, 1);
			this.ultraTC.Name = "ultraTC";
			this.ultraTC.SharedControlsPage = this.ultraTCP0;
			this.ultraTC.Size = new System.Drawing.Size(391, 250);
			this.ultraTC.TabIndex = 2;
			ultraTab1.Key = "S";
			ultraTab1.TabPage = this.ultraTCP1;
			ultraTab1.Text = "SMTP Server";
			this.ultraTC.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			ultraTab1});
			// 
			// ultraTCP0
			// 
			this.ultraTCP0.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTCP0.Name = "ultraTCP0";
			this.ultraTCP0.Size = new System.Drawing.Size(387, 224);
			//
			// frmCommunication
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(413, 413);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCommunication";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Communication";

			this.pnlCard.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
			this.ultraTCP1.ResumeLayout(false);
			this.ultraTCP1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEMail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbAuth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPortNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTC)).EndInit();
			this.ultraTC.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
