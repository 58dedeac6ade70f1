/*
 * Runs the module the way its host does. The first test builds a TestHost, counts the applications
 * that show menus and opens the currency list by its form key. The second test loads the start
 * executable, invokes its entry point and fills in the logon form when it appears. A polling timer
 * then acts once the main form is visible. Its results go into captured locals, which are asserted
 * only after the entry point returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELDADEX.APP.Forms;
using Xunit;

namespace MELDADEX.RMS.Forms.Tests
{
    /// <summary>The module as its host joins it: context, module, validation, menus, execute.</summary>
    public class ModuleStartTests
    {
        [Fact]
        public void HostLoadsModuleShowsMenusAndOpensCurrencies()
        {
            using (var host = new TestHost())
            {
                // Only enabled applications whose menu item list is not null are counted, and
                // exactly five must qualify.
                var visible = host.Module.GetApplications().Where(a => a.Enabled && a.GetMenuItems() != null).ToList();
                Assert.Equal(5, visible.Count);

                // The key comes from ModuleAppHelper.CreateFormKey and the list's FORM_ID, and the
                // second argument is null.
                host.Module.Execute(ModuleAppHelper.CreateFormKey(frmCurrenciesList.FORM_ID), null);
                Assert.True(TestHost.Find<frmCurrenciesList>().Visible);
            }
        }

        [Fact]
        public void StartShowsAnErrorThatAScreenLetsOutInTheErrorDialogAndGoesOn()
        {
            // The start executable is taken from the example project's Debug output, three
            // directories above the test base directory, and its entry point runs the real startup
            // path.
            MethodInfo start = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../example/bin/Debug/MELDADEX.Start.exe")).EntryPoint;
            // These locals are set inside the timer handlers, so a null caption or a false flag
            // means that step never ran.
            string caption = null, closeCaption = null;
            bool running = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                frmMain main = TestHost.Find<frmMain>();
                // The handler ticks every 50 ms and does nothing until the main form exists and is
                // visible.
                if (main == null || !main.Visible)
                    return;
                // The timer is stopped before any work, because the calls below run for a long
                // time inside this handler and further ticks would enter it again.
                timer.Stop();
                // The item screen's Create item opens the new item worksheet as a dialog; showing it runs COM call 51
                // and closing it call 50, which Mono can't activate.
                var screen = TestHost.Execute(main, "F:941000110").OfType<MELDADEX.POP.FormMngApp.PopScreen>().Single();
                // The click below does not return while the worksheet is open, so this second
                // timer closes the sheet from inside that wait.
                var closer = new Timer { Interval = 50 };
                closer.Tick += (s2, e2) =>
                {
                    var sheet = Application.OpenForms.OfType<frmICWItemListEdit>().FirstOrDefault(f => f.Visible);
                    // The sheet is left alone while a message box is showing, so that box is
                    // answered before the close is attempted.
                    if (sheet == null || Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "MessageBoxForm"))
                        return;
                    closer.Stop();
                    closeCaption = TestHost.AnswerMessageBox(() => sheet.Close());
                };
                closer.Start();
                caption = TestHost.AnswerMessageBox(() => ((Button)TestHost.Find(screen, "btnCreateItem")).PerformClick());
                closer.Dispose();
                // The run counts as healthy only if the screen's label reports the closed form and
                // a further command still yields an account type list.
                running = TestHost.Find(screen, "lblCreateItem").Text == "create-item form closed"
                    && TestHost.Execute(main, "F:941000139").OfType<frmAccountTypeList>().Any();
                // Closing the main form ends the run, which lets the entry point invoked below
                // return.
                screen.Close();
                main.Close();
            };
            timer.Start();
            TestHost.WhenShown<Form>(() => start.Invoke(null, new object[] { new string[0] }), logon =>
            {
                TestHost.Find(logon, "txtUser").Text = "1";
                TestHost.Find(logon, "txtPassword").Text = "admin";
                ((Button)TestHost.Find(logon, "btnOK")).PerformClick();
            });
            timer.Dispose();
            Assert.Equal("MELDADEX", caption);
            Assert.Equal("MELDADEX", closeCaption);
            Assert.True(running);
        }
    }
}
