using System.Linq;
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
    }
}
