using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;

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

        /// <summary>The open form of that type (the last one opened), or null.</summary>
        public static T Find<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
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

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            System.IO.File.Delete(File);
        }
    }
}
