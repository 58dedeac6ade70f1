// Stand-in for the host framework's own dialogs that the module opens (MELDADEX.APP.Forms), written for this module.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Resources;

namespace MELDADEX.APP.Forms
{
    /// <summary>Common layout of the host's plain dialogs: content on top, OK and Cancel at the bottom.</summary>
    public class HostDialog : Form
    {
        protected readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
        protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public HostDialog()
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 360);
            MinimizeBox = false;
            ShowInTaskbar = false;
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            bottom.Controls.Add(btnCancel);
            bottom.Controls.Add(btnOK);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>A grid over the whole content area showing the table.</summary>
        protected static DataGridView CreateGrid(DataTable table, bool editable)
        {
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                DataSource = table,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = !editable,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            return grid;
        }
    }

    /// <summary>Captions of the custom fields of accounts, suppliers and items.</summary>
    public class frmCustomFields : HostDialog
    {
        public rrCustomFieldDat[] fieldssupplier;
        public rrCustomFieldDat[] fieldsItem;
        public int SupplierID;
        public int ItemID;

        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly List<KeyValuePair<DataTable, rrCustomFieldDat[]>> _pages = new List<KeyValuePair<DataTable, rrCustomFieldDat[]>>();
        private bool _editable;

        public static string FORM_NAME { get { return ResAppText.Text("FRM_CUSTOM_FIELDS"); } }

        public frmCustomFields(IModuleContext context)
        {
            Controls.Add(_tabs);
            _tabs.BringToFront();
            btnOK.Click += delegate { Save(); };
        }

        /// <summary>Shows the fields (and the supplier and item fields set before) with their captions; false when there is nothing to show.</summary>
        public bool Open(int id, string name, string caption, rrCustomFieldDat[] fields, bool editable)
        {
            _editable = editable;
            Text = caption;
            _tabs.TabPages.Clear();
            _pages.Clear();
            AddPage(name, fields);
            AddPage("Supplier", fieldssupplier);
            AddPage("Item", fieldsItem);
            btnOK.Enabled = editable;
            return _pages.Count > 0;
        }

        private void AddPage(string title, rrCustomFieldDat[] fields)
        {
            if (fields == null)
                return;
            var table = new DataTable(title);
            table.Columns.Add("Field", typeof(string)).ReadOnly = true;
            table.Columns.Add("Caption", typeof(string));
            foreach (rrCustomFieldDat f in fields)
                table.Rows.Add(f.Key, f.Caption);
            var page = new TabPage(title);
            page.Controls.Add(CreateGrid(table, _editable));
            _tabs.TabPages.Add(page);
            _pages.Add(new KeyValuePair<DataTable, rrCustomFieldDat[]>(table, fields));
        }

        private void Save()
        {
            Validate();
            foreach (var page in _pages)
            {
                for (int i = 0; i < page.Value.Length; i++)
                    page.Value[i].Caption = Convert.ToString(page.Key.Rows[i]["Caption"]);
                boCustomFields.Save(page.Value);
            }
        }
    }

    /// <summary>Sender, subject and text of the e-mail messages the application sends.</summary>
    public class frmEmailSettings : HostDialog
    {
        private readonly TextBox txtSender = new TextBox { Name = "txtSender", Width = 380 };
        private readonly TextBox txtSubject = new TextBox { Name = "txtSubject", Width = 380 };
        private readonly TextBox txtBody = new TextBox { Name = "txtBody", Width = 380, Height = 180, Multiline = true };

        public frmEmailSettings()
        {
            Text = AppResource.MNU_EMAIL_MESSAGE;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            table.Controls.Add(new Label { Text = "Sender", AutoSize = true }, 0, 0);
            table.Controls.Add(txtSender, 1, 0);
            table.Controls.Add(new Label { Text = "Subject", AutoSize = true }, 0, 1);
            table.Controls.Add(txtSubject, 1, 1);
            table.Controls.Add(new Label { Text = "Text", AutoSize = true }, 0, 2);
            table.Controls.Add(txtBody, 1, 2);
            Controls.Add(table);
            table.BringToFront();
            btnOK.Click += delegate { Save(); };
        }

        /// <summary>Loads the stored settings into the dialog.</summary>
        public new void Load()
        {
            DataTable t = HostDb.Query(null, "SELECT SenderAddress, Subject, Body FROM HostEmailSetting WHERE ID = 1");
            if (t.Rows.Count > 0)
            {
                txtSender.Text = Convert.ToString(t.Rows[0]["SenderAddress"]);
                txtSubject.Text = Convert.ToString(t.Rows[0]["Subject"]);
                txtBody.Text = Convert.ToString(t.Rows[0]["Body"]);
            }
        }

        private void Save()
        {
            HostDb.Execute(null, "INSERT OR REPLACE INTO HostEmailSetting (ID, SenderAddress, Subject, Body) VALUES (1, @p0, @p1, @p2)",
                txtSender.Text, txtSubject.Text, txtBody.Text);
        }
    }

    /// <summary>The application's rights and whether the logged-on user holds each.</summary>
    public class frmAppRoleEdit : HostDialog
    {
        public static string FORM_NAME { get { return ResAppText.Text("FRM_APP_ROLES"); } }

        private frmAppRoleEdit(IModuleContext context)
        {
            Text = FORM_NAME;
            var rules = new AccessRuleBuilder();
            rules.Add(arAdminSetup.Build());
            rules.Add(arApplicationReport.Build());
            var table = new DataTable();
            table.Columns.Add("Right", typeof(string));
            table.Columns.Add("Group", typeof(string));
            table.Columns.Add("Granted", typeof(bool));
            ContextAccessManager access = context.Context.Access;
            foreach (rrAccessRule rule in rules.Select())
                table.Rows.Add(rule.Key, rule.Parent, access != null && access.Probe(rule.Key));
            Controls.Add(CreateGrid(table, false));
            Controls[Controls.Count - 1].BringToFront();
            btnCancel.Visible = false;
        }

        public static void Open(IModuleContext context)
        {
            using (var frm = new frmAppRoleEdit(context))
                frm.ShowDialog();
        }
    }

    /// <summary>The logins of the database.</summary>
    public class frmLoginRoleEdit : HostDialog
    {
        public static string FORM_NAME { get { return ResAppText.Text("FRM_LOGIN_ROLES"); } }

        private frmLoginRoleEdit(lorLogin[] logins)
        {
            Text = FORM_NAME;
            var table = new DataTable();
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Indirect", typeof(bool));
            foreach (lorLogin login in logins ?? new lorLogin[0])
                table.Rows.Add(login.Code, login.Name, login.Indirect);
            Controls.Add(CreateGrid(table, false));
            Controls[Controls.Count - 1].BringToFront();
            btnCancel.Visible = false;
        }

        public static void Open(IModuleContext context, lorLogin[] logins)
        {
            using (var frm = new frmLoginRoleEdit(logins))
                frm.ShowDialog();
        }
    }

    /// <summary>The password change screen (the menu shows its name).</summary>
    public static class frmPasswordChange
    {
        public static string FORM_NAME { get { return ResAppText.Text("FRM_PASSWORD_CHANGE"); } }
    }
}
