/*
 * Edits a user name and password on a business object through a binding source in a modal dialog.
 * Open loads and binds the object, OK saves it and closes with DialogResult.OK, and edits to the
 * user name enable or disable the Test button. Test tries to connect with the typed credentials
 * using the current database context.
 */
using System;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.Forms {
	public partial class frmPOS2009AddIn : frmBase {

		public const int FORM_ID = 901003094;

		private readonly ModuleContext CTX;
		private readonly boPOS2009AddIn BO;
		private readonly BindingSrcExt BE;

		public frmPOS2009AddIn() {
			InitializeComponent();
		}
		
		/// <summary>
		/// The business object is fetched before InitializeComponent, but BE wraps recSource only
		/// afterwards, because the designer code creates recSource.
		/// </summary>
		public frmPOS2009AddIn(ModuleContext context) : base(context) {
			base.FormID = FORM_ID;

			this.CTX = context;
			this.BO = ObjectFactory.GetObject<boPOS2009AddIn>(context.Context);

			InitializeComponent();

			this.BE = new BindingSrcExt(this.recSource);
			this.BE.ChangeNotification = true;
			this.BE.FieldChanged += new FieldChangedEventHandler(this.FieldChanged);

			this.KeyUp += new KeyEventHandler(this.frmPOS2009AddIn_KeyUp);

			this.cmdTest.Visible = this.CTX.Context is IDatabaseContext;


			this.ultraTC.Tabs["DB"].Text = rhConfigDatabase.Name;
			this.lblAuth.Text = rhConfigDatabase.Field.Authentication;
			this.lblUser.Text = rhConfigDatabase.Field.User;
			this.lblPassword.Text = rhConfigDatabase.Field.Password;
			this.cmdTest.Text = ResAppText.ButtonTest;
			this.cmdOK.Text = ResAppText.ButtonOK;
			this.cmdCancel.Text = ResAppText.ButtonCancel;
			this.Text = FORM_NAME;
		}


		#region Form Interface

		public static string FORM_NAME {
			get { return ResRmsText.Text("FRM_POS_ADDIN"); }
		}
		public static string FORM_MENU {
			get { return ResRmsText.Text("MNU_POS_ADDIN"); }
		}

		/// <summary>
		/// If Load throws, the error is shown, yet the object is still bound and true is returned.
		/// </summary>
		public bool Open() {
			try {
				this.BO.Load();
			} catch (Exception e) {
				Dialog.HandleError(this, e);
			}

			this.recSource.DataSource = this.BO;

			this.CredentialChanged();

			return true;
		}

		#endregion


		#region Form Event Handlers

		private void cmdOK_Click(object sender, EventArgs e) {
			try {
				this.BO.Save();
				// Set only after Save succeeds, so a failed save leaves the dialog open for
				// correction.
				this.DialogResult = DialogResult.OK;
			} catch (Exception ex) {
				Dialog.HandleError(this, ex);
			}
		}

		private void CredentialChanged() {
			this.cmdTest.Enabled = !string.IsNullOrEmpty(this.BO.CredentialUser);
		}

		private void FieldChanged(object sender, FieldChangedEventArgs e) {
			try {
				// A null field name is treated as a change to every field, so the Test button
				// state is refreshed.
				if (e.FieldName == null || e.FieldName == "CredentialUser") {
					CredentialChanged();
				}

			} catch (Exception ex) {
				Dialog.HandleError(this, ex);
			}
		}

		private void frmPOS2009AddIn_KeyUp(object sender, KeyEventArgs e) {
			FormHelper.HandleEscapeKey(this, e);
		}

		private void cmdTest_Click(object sender, EventArgs e) {
			IDatabaseContext ctx = this.CTX.Context as IDatabaseContext;
			if (ctx == null) return;
			try {
				// Reads the text boxes rather than the business object and turns off integrated
				// security, so the typed user and password replace Windows authentication on the
				// current connection string.
				Helper.TestConnection(new System.Data.SqlClient.SqlConnectionStringBuilder(ctx.Database.ConnectionString) {
					IntegratedSecurity = false,
					UserID = this.txtUser.Text,
					Password = this.txtPassword.Text
				}.ToString());
				MessageBox.Show(ResRmsText.Text("MSG_LOGIN_OK"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			} catch (Exception ex) {
				Dialog.HandleError(ex.Message);
			}
		}
		#endregion
	}
}
