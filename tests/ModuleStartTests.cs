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
                var visible = host.Module.GetApplications().Where(a => a.Enabled && a.GetMenuItems() != null).ToList();
                Assert.Equal(5, visible.Count);

                host.Module.Execute(ModuleAppHelper.CreateFormKey(frmCurrenciesList.FORM_ID), null);
                Assert.True(TestHost.Find<frmCurrenciesList>().Visible);
            }
        }

        [Fact]
        public void StartShowsAnErrorThatAScreenLetsOutInTheErrorDialogAndGoesOn()
        {
            MethodInfo start = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../example/bin/Debug/MELDADEX.Start.exe")).EntryPoint;
            string caption = null;
            bool running = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                frmMain main = TestHost.Find<frmMain>();
                if (main == null || !main.Visible)
                    return;
                timer.Stop();
                // What the message loop does with an exception that a click handler lets out.
                caption = TestHost.AnswerMessageBox(() => Application.OnThreadException(new InvalidOperationException("Unmanaged activation is not supported")));
                running = main.Visible;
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
            Assert.True(running);
        }
    }
}
