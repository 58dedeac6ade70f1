using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using Xunit;

namespace MELDADEX.RMS.Forms.Tests
{
    /// <summary>The module as its host joins it: context, module, validation, menus, execute.</summary>
    public class ModuleStartTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            File.Delete(_file);
        }

        [Fact]
        public void HostLoadsModuleShowsMenusAndOpensCurrencies()
        {
            var builder = new ModuleBuilder();
            IBusinessContext context = builder.GetContext(new[] { "Data Source=" + _file, "0" });
            Assert.True(((BusinessContext)context).Logon("1", "admin"));

            var manager = new ModuleManager(context);
            new frmMain(manager);
            ModuleContextBase module = builder.GetModule(manager, null);
            manager.Add(builder.Descriptor.Number, module);
            Assert.True(module.Validate());

            var visible = module.GetApplications().Where(a => a.Enabled && a.GetMenuItems() != null).ToList();
            Assert.Equal(5, visible.Count);

            module.Execute(ModuleAppHelper.CreateFormKey(frmCurrenciesList.FORM_ID), null);
            var list = Application.OpenForms.OfType<frmCurrenciesList>().Single();
            Assert.True(list.Visible);
        }
    }
}
