using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using Xunit;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The program as the build put it in bin/, beside its Plugins folder, started on a catalogue
    /// of three pictures that the settings name.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private static readonly Assembly ms_program = Assembly.LoadFrom(Path.Combine(TestFolders.ProgramFolder, "MyPhotoIndex.exe"));
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N"));
        private readonly List<int> m_ids = new List<int>();

        public MainFormTests()
        {
            Directory.CreateDirectory(m_folder);
            // The settings go to a folder of the test's own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_folder);
            string dbPath = Path.Combine(m_folder, "index.mdb");
            DataAccessProvider.CreateIndexDb(dbPath);
            DataAccessProvider.Instance.Connect(dbPath);
            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            foreach (string name in new[] { "a", "b", "c" })
            {
                string path = Path.Combine(m_folder, name + ".jpg");
                using (Bitmap bitmap = new Bitmap(64, 48))
                {
                    bitmap.Save(path, ImageFormat.Jpeg);
                }
                DataRow row = images.NewRow();
                row["FullPath"] = path;
                row["LastUpdated"] = File.GetLastWriteTime(path);
                images.Rows.Add(row);
            }
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
            foreach (DataRow row in images.Rows)
            {
                m_ids.Add((int)row["Id"]);
            }

            object settings = ms_program.GetType("MyPhotoIndex.Settings.ApplicationSettings").GetProperty("Default").GetValue(null, null);
            settings.GetType().GetProperty("IndexDb").SetValue(settings, dbPath, null);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void TheStartUpOpensTheCatalogueInTheMainWindowWithThePluginsLoaded()
        {
            int effectsBefore = Manager.GetPlugins<ISlideShowEffectPlugin>().Count;
            WithMainWindow(delegate(Form main)
            {
                List<string> menus = new List<string>();
                foreach (ToolStripItem item in main.MainMenuStrip.Items)
                {
                    menus.Add(item.Text);
                }
                Assert.Equal(new[] { "&File", "&Edit", "&View", "&Tools", "&Photo", "&Help" }, menus);
                Assert.Equal(effectsBefore + 5, Manager.GetPlugins<ISlideShowEffectPlugin>().Count);
                IApplicationContext context = (IApplicationContext)ms_program.GetType("MyPhotoIndex.ApplicationContext")
                    .GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null, null);
                Assert.Equal("MyPhotoIndex.DynamicConfiguration", context.SettingsManager.GetType().FullName);

                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                Assert.Same(context.ImageCollection, grid.ImageList);
                Assert.Equal(m_ids, Ids(grid.ImageList).OrderBy(id => id));
                Assert.EndsWith(" 3", ((ToolStripItem)Field(main, "ImageCountLabel")).Text);

                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems["exitToolStripMenuItem"].PerformClick();
                Assert.False(main.Visible);
                Assert.True(File.Exists(Path.Combine(m_folder, "MyPhotoIndex", "applicationSettings.config")));
            });
        }

        [Fact]
        public void TheTrayShowsTheSelectionClearsItAndSyncsTheMainViewToIt()
        {
            WithMainWindow(delegate(Form main)
            {
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                MyPhotoIndexThumbnailViewer tray = (MyPhotoIndexThumbnailViewer)Field(main, "SelectedThumbnailViewer");
                grid.SelectImage(m_ids[2], true);
                grid.SelectImage(m_ids[0], true);
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, Ids(tray.ImageList));

                Click((ToolStripItem)Field(main, "SyncSelectedToolStripButton"));
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, Ids(grid.ImageList));
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, grid.SelectedImages);
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, Ids(tray.ImageList));

                Click((ToolStripItem)Field(main, "ClearSelectedToolStripButton"));
                Assert.Empty(grid.SelectedImages);
                Assert.Empty(Ids(tray.ImageList));
            });
        }

        /// <summary>
        /// Starts the program as Program.Main does (the catalogue, then the main window, which
        /// loads the rest) and closes it after the test. Each start loads the plug-ins again into
        /// the manager's list, which the other tests count, so the ones it added are taken off
        /// again.
        /// </summary>
        internal static void WithMainWindow(Action<Form> test)
        {
            List<IPlugin> plugins = (List<IPlugin>)typeof(Manager).GetField("m_plugins", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            int pluginsBefore = plugins.Count;
            Type mainType = ms_program.GetType("MyPhotoIndex.Main");
            mainType.GetMethod("OpenIndex", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Form main = (Form)Activator.CreateInstance(mainType);
            try
            {
                main.Show();
                Application.DoEvents();
                test(main);
            }
            finally
            {
                main.Dispose();
                // The window made itself the alerts' and the plug-ins' windows' owner.
                ApplicationAlert.DefaultOwner = null;
                plugins.RemoveRange(pluginsBefore, plugins.Count - pluginsBefore);
            }
        }

        internal static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        internal static List<int> Ids(IImageCollection images)
        {
            List<int> ids = new List<int>();
            foreach (IImageData image in images)
            {
                ids.Add(image.Id);
            }
            return ids;
        }

        /// <summary>
        /// Presses and releases the mouse over a tool strip item, as a user's click does.
        /// </summary>
        private static void Click(ToolStripItem item)
        {
            Point center = new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0);
            foreach (string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.Owner, new object[] { args });
            }
        }
    }
}
