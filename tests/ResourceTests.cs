using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class ResourceTests
    {
        // Every image and icon that Properties.Resources (internal) hands to the forms loads from the
        // embedded .resources, as the menus and dialogs read them.
        [Fact]
        public void EveryPropertiesResourcesImageLoads()
        {
            var type = typeof(RensaRix.Model.InitializeDatabaseModel).Assembly.GetType("RensaRix.Properties.Resources", true);
            var images = type.GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(Bitmap) || p.PropertyType == typeof(Icon)).ToList();
            Assert.Equal(43, images.Count);
            Assert.All(images, p => Assert.NotNull(p.GetValue(null)));
        }
    }
}
