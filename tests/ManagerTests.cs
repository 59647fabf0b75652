using System.Collections.ObjectModel;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using Xunit;

namespace MyPhotoIndex.Tests
{
    public class ManagerTests
    {
        [Fact]
        public void LoadsTheSlideShowEffectsFromThePluginsFolder()
        {
            TestPlugins.Load();

            ReadOnlyCollection<ISlideShowEffectPlugin> effects = Manager.GetPlugins<ISlideShowEffectPlugin>();
            Assert.Equal(5, effects.Count);
            Assert.Contains(effects, effect => effect.Name == "Wipe up effect");
            Assert.Equal(6, Manager.GetPrintPlugins().Length);

            System.Type type = Manager.GetType("FadeInEffect");
            Assert.Equal("MyPhotoIndex.Plugins.SlideShowEffects.FadeInEffect", type.FullName);
            Assert.Null(Manager.GetType("NoSuchType"));
            Manager.UnloadPlugins();
        }
    }
}
