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
            Manager.Init(TestFolders.PluginsFolder);
            Manager.LoadPlugins(null);

            ReadOnlyCollection<ISlideShowEffectPlugin> effects = Manager.GetPlugins<ISlideShowEffectPlugin>();
            Assert.Equal(5, effects.Count);
            Assert.Contains(effects, effect => effect.Name == "Wipe up effect");
            Assert.Null(Manager.GetPrintPlugins());

            System.Type type = Manager.GetType("FadeInEffect");
            Assert.Equal("MyPhotoIndex.Plugins.SlideShowEffects.FadeInEffect", type.FullName);
            Assert.Null(Manager.GetType("NoSuchType"));
            Manager.UnloadPlugins();
        }
    }
}
