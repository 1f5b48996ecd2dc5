/*
 * Reads every non-public static Bitmap property of Resources by reflection and checks that each
 * returns a Bitmap.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using GALRALIX.XBPM.Design.Wpf.Properties;
using Xunit;

namespace GALRALIX.XBPM.Design.Wpf.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryIconLoadsAsBitmap()
        {
            PropertyInfo[] icons = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(Bitmap)).ToArray();

            // The fixed count catches an added or dropped icon property, so changing the resource
            // set means updating this number.
            Assert.Equal(13, icons.Length);
            foreach (PropertyInfo icon in icons)
            {
                Assert.IsType<Bitmap>(icon.GetValue(null));
            }
        }
    }
}
