using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using Mono.Data.Sqlite;
using Xunit;

// The tests drive Windows Forms and share the open forms: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MELDADEX.RMS.Forms.Tests
{
    /// <summary>
    /// Does the host's part for a test, as the start program does: a new database file, logon as the
    /// administrator, the module loaded and validated, and the main window as its controller.
    /// </summary>
    public sealed class TestHost : IDisposable
    {
        public readonly string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        public readonly ModuleBuilder Builder = new ModuleBuilder();
        public readonly IBusinessContext Context;
        public readonly ModuleManager Manager;
        public readonly frmMain Main;
        public readonly ModuleContext Module;

        public TestHost(string hostType = null)
        {
            Context = Builder.GetContext(new[] { "Data Source=" + File, "0" });
            if (!((BusinessContext)Context).Logon("1", "admin"))
                throw new InvalidOperationException("logon failed");
            Manager = new ModuleManager(Context);
            Main = new frmMain(Manager);
            Module = (ModuleContext)Builder.GetModule(Manager, hostType);
            Manager.Add(Builder.Descriptor.Number, Module);
            if (!Module.Validate())
                throw new InvalidOperationException("Validate failed: " + Module.Fault);
        }

        /// <summary>The SQLite connection string of the test database (for checks with plain SQL).</summary>
        public string ConnectionString { get { return "Data Source=" + File; } }

        /// <summary>Runs the SQL on the test database (parameters @p0, @p1, ... from args) and gives the rows it returns.</summary>
        public DataTable Sql(string sql, params object[] args)
        {
            return SqlOn(ConnectionString, sql, args);
        }

        /// <summary>Sql on another SQLite database than the test's.</summary>
        public static DataTable SqlOn(string connectionString, string sql, params object[] args)
        {
            using (var connection = new SqliteConnection(connectionString))
            using (var command = Command(connection, sql, args))
            using (var adapter = new SqliteDataAdapter(command))
            {
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>Runs the SQL on the test database and gives the first value of its first row (null: no row).</summary>
        public object Scalar(string sql, params object[] args)
        {
            using (var connection = new SqliteConnection(ConnectionString))
            using (var command = Command(connection, sql, args))
                return command.ExecuteScalar();
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] args)
        {
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i]);
            return command;
        }

        /// <summary>The open form of that type (the last one opened), or null.</summary>
        public static T Find<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>Runs the menu key of that form id and gives the form of that type it opened.</summary>
        public T Open<T>(int formId) where T : Form
        {
            Module.Execute(ModuleAppHelper.CreateFormKey(formId), null);
            T form = Find<T>();
            Assert.NotNull(form);
            return form;
        }

        /// <summary>The control of that name on root or its children (fails when there is none).</summary>
        public static Control Find(Control root, string name)
        {
            Control c = root.Controls.Find(name, true).FirstOrDefault();
            Assert.True(c != null, name + " not found on " + root.Text);
            return c;
        }

        /// <summary>All the controls on root, its children's before the next one's.</summary>
        public static IEnumerable<Control> AllControls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                    yield return d;
            }
        }

        /// <summary>The toolbar button of that tool key on root, or null.</summary>
        public static ToolStripItem Tool(Control root, string key)
        {
            return AllControls(root).OfType<ToolStrip>().SelectMany(s => s.Items.Find(key, false)).FirstOrDefault();
        }

        /// <summary>Clicks the toolbar button of that tool key as a user does (it must be shown and enabled).</summary>
        public static void Click(Control root, string key)
        {
            ToolStripItem item = Tool(root, key);
            Assert.True(item != null, "tool " + key + " is not shown");
            Assert.True(item.Enabled, "tool " + key + " is disabled");
            item.PerformClick();
        }

        /// <summary>Runs the key from the main window's Key field; gives the windows it opened.</summary>
        public static Form[] Execute(frmMain main, string key)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            Find(main, "txtKey").Text = key;
            var button = (Button)Find(main, "btnExecute");
            Assert.True(button.Visible && button.Enabled, "btnExecute is not clickable");
            button.PerformClick();
            return Application.OpenForms.Cast<Form>().Except(before).ToArray();
        }

        /// <summary>
        /// Runs act on the first form of type T that is shown while the call runs: for modal dialogs, which
        /// block the caller until act closes them. Throws when no such form was shown.
        /// </summary>
        public static void WhenShown<T>(Action call, Action<T> act) where T : Form
        {
            bool done = false;
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null || done)
                    return;
                done = true;
                timer.Stop();
                try { act(form); }
                catch (Exception ex) { error = ex; form.Close(); }
            };
            timer.Start();
            try { call(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (error != null)
                throw new InvalidOperationException("handling " + typeof(T).Name + " failed", error);
            if (!done)
                throw new InvalidOperationException(typeof(T).Name + " was not shown");
        }

        /// <summary>
        /// Runs call and answers the first message box shown meanwhile with that button (OK: the one button of a
        /// notice); gives the box's caption. Fails when no message box was shown.
        /// </summary>
        public static string AnswerMessageBox(Action call, DialogResult answer = DialogResult.OK)
        {
            string caption = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null || caption != null)
                    return;
                timer.Stop();
                caption = box.Text;
                AllControls(box).OfType<Button>().First(b => b.Text.Replace("&", "") == answer.ToString()).PerformClick();
            };
            timer.Start();
            try { call(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.True(caption != null, "no message box was shown");
            return caption;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            SqliteConnection.ClearAllPools();
            System.IO.File.Delete(File);
        }
    }
}
