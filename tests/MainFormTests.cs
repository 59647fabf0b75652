/*
 * Starts the real main window on a catalogue of three pictures and checks start-up, plugins,
 * menus, settings and the selection tray. m_ids holds the catalogue ids in the order the pictures
 * were added. The tests use it both to select images and as the expected order of the grid's
 * contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The program as the build put it in bin/, beside its Plugins folder, started on a catalogue
    /// of three pictures that the settings name.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N"));
        private readonly List<int> m_ids;

        public MainFormTests()
        {
            NewCatalogue(m_folder);
            m_ids = AddPictures(m_folder, "a", "b", "c");
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void TheStartUpUpgradesAndOpensTheCatalogueInTheMainWindowWithThePluginsLoaded()
        {
            // Version 0 makes start-up treat the catalogue as old; the CATALOGUEVERSION assert
            // below shows that it was upgraded.
            DataAccessProvider.Instance.SetDbVersionNumber(0);
            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            // A fourth row, "d", added directly, so the grid must show four images.
            AddPicture(images, Path.Combine(m_folder, "d"));
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
            m_ids.Add((int)images.Rows[0]["Id"]);
            // Counted before the window starts, so the check below measures only what start-up
            // loads: five more effects.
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
                // The ApplicationContext type is reached by name; FlattenHierarchy lets a static
                // Instance declared on a base type be found.
                IApplicationContext context = (IApplicationContext)Program.GetType("MyPhotoIndex.ApplicationContext")
                    .GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null, null);
                Assert.Equal("MyPhotoIndex.DynamicConfiguration", context.SettingsManager.GetType().FullName);

                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                Assert.Same(context.ImageCollection, grid.ImageList);
                // For this to hold, m_ids must be in ascending order, with d's id appended last.
                Assert.Equal(m_ids, Ids(grid.ImageList).OrderBy(id => id));
                // The count label ends with the number of images, 4.
                Assert.EndsWith(" 4", ((ToolStripItem)Field(main, "ImageCountLabel")).Text);
                Assert.Equal(CATALOGUEVERSION, DataAccessProvider.Instance.GetDbVersionNumber());

                ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems["exitToolStripMenuItem"].PerformClick();
                // Exit hides the window, and the settings are saved under the catalogue folder.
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
                // The tray lists images in the order they were selected: c, then a.
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, Ids(tray.ImageList));

                Click((ToolStripItem)Field(main, "SyncSelectedToolStripButton"));
                // Sync replaces the grid's list with the selection, in the tray's order, and keeps
                // the images selected.
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, Ids(grid.ImageList));
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, grid.SelectedImages);
                Assert.Equal(new[] { m_ids[2], m_ids[0] }, Ids(tray.ImageList));

                Click((ToolStripItem)Field(main, "ClearSelectedToolStripButton"));
                Assert.Empty(grid.SelectedImages);
                // Clearing sets the tray's list to null rather than to an empty list.
                Assert.Null(tray.ImageList);
            });
        }
    }
}
