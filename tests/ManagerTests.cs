using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using MyPhotoIndex.Interfaces;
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

        /// <summary>
        /// The same two file names in two folders, with the library whose types can't be listed
        /// (its base type's library is missing) as the one and then the other: in one folder it is
        /// listed first.
        /// </summary>
        [Fact]
        public void ALibraryWhoseTypesCanNotBeListedDoesNotStopTheOthers()
        {
            AssemblyBuilder missing = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("NoSuchLibrary"), AssemblyBuilderAccess.Save);
            Type missingType = missing.DefineDynamicModule("NoSuchLibrary", "NoSuchLibrary.dll").DefineType("Missing", TypeAttributes.Public).CreateType();
            try
            {
                foreach (Type first in new Type[] { missingType, typeof(LoadProbe) })
                {
                    string folder = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(folder);
                    string a = Library(folder, "a.dll", first);
                    string b = Library(folder, "b.dll", first == missingType ? typeof(LoadProbe) : missingType);
                    int loaded = LoadProbe.Loaded;
                    Manager.Init(folder);
                    Manager.LoadPlugins(null);
                    Assert.Equal(loaded + 1, LoadProbe.Loaded);
                    Assert.NotNull(Manager.GetType(first == missingType ? b : a));
                    Directory.Delete(folder, true);
                }
            }
            finally
            {
                Manager.Init(TestFolders.PluginsFolder);
            }
        }

        /// <summary>
        /// Writes a library with one type, named like the library, and returns the name.
        /// </summary>
        private static string Library(string folder, string file, Type baseType)
        {
            string name = "Library" + Guid.NewGuid().ToString("N");
            AssemblyBuilder library = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, folder);
            library.DefineDynamicModule(name, file).DefineType(name, TypeAttributes.Public, baseType).CreateType();
            library.Save(file);
            return name;
        }

        /// <summary>
        /// Counts its loads and is not kept, so the manager's list stays as the other tests count it.
        /// </summary>
        public class LoadProbe : IPlugin
        {
            public static int Loaded;
            public bool Load(IApplicationContext applicationContext) { Loaded++; return false; }
            public string Name { get { return "Load probe"; } }
            public string Description { get { return null; } }
            public void Unload() { }
        }
    }
}
