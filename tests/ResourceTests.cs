using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace MELDADEX.RMS.Forms.Tests
{
    public class ResourceTests
    {
        // Every image and icon of Properties.Resources, which the menu classes read for their entries,
        // must load from the assembly's resources: a name missing from the .resx gives null.
        [Fact]
        public void EveryMenuImageAndIconLoads()
        {
            var type = Assembly.Load("MELDADEX.RMS.Forms").GetType("MELDADEX.RMS.Forms.Properties.Resources", true);
            var props = type.GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(Bitmap) || p.PropertyType == typeof(Icon)).ToList();
            Assert.Equal(137, props.Count);
            var missing = props.Where(p => p.GetValue(null) == null).Select(p => p.Name).ToList();
            Assert.Empty(missing);
        }
    }
}
