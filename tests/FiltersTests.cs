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
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using Xunit;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The main window's filters, search, sort, folder view and opening of another catalogue, on a
    /// catalogue of three pictures (imported boat, apple, cliff) that the settings name:
    /// apple taken 3 days ago, rating 2, no category;
    /// boat in the folder "trip", 20 days ago, rating 5, category 1, comment "Sunset at sea";
    /// cliff 60 days ago, rating 0, category 0, tagged "Beach".
    /// </summary>
    public class FiltersTests : IDisposable
    {
        private static readonly Assembly ms_program = Assembly.LoadFrom(Path.Combine(TestFolders.ProgramFolder, "MyPhotoIndex.exe"));
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "filters-" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<int, string> m_names = new Dictionary<int, string>();
        private object m_settings;

        public FiltersTests()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "trip"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_folder);
            string dbPath = Path.Combine(m_folder, "index.mdb");
            DataAccessProvider.CreateIndexDb(dbPath);
            DataAccessProvider.Instance.Connect(dbPath);
            Singleton<ImageTagCollection>.Instance.Load(DataAccessProvider.Instance);
            int beach = Singleton<ImageTagCollection>.Instance.Create(null, "Beach").Id;

            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            AddImage(images, Path.Combine("trip", "boat.jpg"), -20, 5, 1 << 1, "Sunset at sea", null);
            AddImage(images, "apple.jpg", -3, 2, 0, null, null);
            AddImage(images, "cliff.jpg", -60, 0, 1 << 0, null, beach.ToString());
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
            foreach (DataRow row in images.Rows)
            {
                m_names.Add((int)row["Id"], Path.GetFileNameWithoutExtension((string)row["FullPath"]));
            }

            m_settings = ms_program.GetType("MyPhotoIndex.Settings.ApplicationSettings").GetProperty("Default").GetValue(null, null);
            m_settings.GetType().GetProperty("IndexDb").SetValue(m_settings, dbPath, null);
        }

        private void AddImage(DataTable images, string name, int daysAgo, int rating, int categories, string comment, string tags)
        {
            string path = Path.Combine(m_folder, name);
            using (Bitmap bitmap = new Bitmap(64, 48))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            DataRow row = images.NewRow();
            row["FullPath"] = path;
            row["DateTaken"] = DateTime.Now.AddDays(daysAgo);
            row["Rating"] = rating;
            row["Categories"] = categories;
            row["ImageDescription"] = comment;
            row["ImageTags"] = tags;
            row["LastUpdated"] = File.GetLastWriteTime(path);
            images.Rows.Add(row);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void TheDateFiltersTheSearchAndShowAllGiveTheirImages()
        {
            WithMainWindow(delegate(Form main)
            {
                ((ToolStripItem)Field(main, "LastWeek")).PerformClick();
                Assert.Equal(new[] { "apple" }, Shown(main));
                ((ToolStripItem)Field(main, "LastMonth")).PerformClick();
                Assert.Equal(new[] { "apple", "boat" }, Shown(main));

                Search(main, "sunset SEA");
                Assert.Equal(new[] { "boat" }, Shown(main));
                Search(main, "beach");
                Assert.Equal(new[] { "cliff" }, Shown(main));
                Search(main, "app");
                Assert.Equal(new[] { "apple" }, Shown(main));
                // Every word must be held.
                Search(main, "sea beach");
                Assert.Empty(Shown(main));

                Click((ToolStripItem)Field(main, "ShowAllImages"));
                Assert.Equal(new[] { "apple", "boat", "cliff" }, Shown(main));
                Assert.EndsWith(" 3", ((ToolStripItem)Field(main, "ImageCountLabel")).Text);
            });
        }

        [Fact]
        public void EachSortKeyOrdersTheImagesAscendingAndDescending()
        {
            WithMainWindow(delegate(Form main)
            {
                ToolStripComboBox sortBox = (ToolStripComboBox)Field(main, "SortToolStripComboBox");
                ToolStripItem sortOrder = (ToolStripItem)Field(main, "sortOrderToolStripButton");
                string[][] ascending = new string[][] {
                    new[] { "cliff", "boat", "apple" },
                    new[] { "apple", "boat", "cliff" },
                    new[] { "boat", "apple", "cliff" },
                    new[] { "cliff", "apple", "boat" },
                    new[] { "apple", "cliff", "boat" } };
                Assert.Equal(new object[] { "Date Taken", "File Name", "Import Order", "Rating", "Category" }, sortBox.Items.Cast<object>());
                for (int key = 0; key < ascending.Length; key++)
                {
                    sortBox.SelectedIndex = key;
                    string[] descending = (string[])ascending[key].Clone();
                    Array.Reverse(descending);
                    Assert.Equal(descending, Shown(main));
                    Click(sortOrder);
                    Assert.Equal(ascending[key], Shown(main));
                    Click(sortOrder);
                }

                // A filter keeps the order.
                ((ToolStripItem)Field(main, "LastMonth")).PerformClick();
                Assert.Equal(new[] { "boat", "apple" }, Shown(main));
                sortBox.SelectedIndex = 0;
            });
        }

        [Fact]
        public void TheFolderViewListsTheFoldersOfTheImagesAndShowsTheOneSelected()
        {
            WithMainWindow(delegate(Form main)
            {
                MyPhotoIndex.Controls.TreeView folders = (MyPhotoIndex.Controls.TreeView)Field(main, "treeView1");
                ((ToolStripItem)Field(main, "FolderViewToolStripMenuItem")).PerformClick();
                Assert.True(folders.Visible);
                Assert.False(((Control)Field(main, "myPhotoIndexImageTagTreeView1")).Visible);
                List<string> texts = new List<string>();
                foreach (TreeNode node in folders.Nodes)
                {
                    texts.Add(node.Text);
                }
                Assert.Equal(new[] { m_folder, Path.Combine(m_folder, "trip") }, texts);

                folders.SelectedNode = folders.Nodes[1];
                Assert.Equal(new[] { "boat" }, Shown(main));

                ((ToolStripItem)Field(main, "TagsViewToolStripMenuItem")).PerformClick();
                Assert.False(folders.Visible);
                Assert.True(((Control)Field(main, "myPhotoIndexImageTagTreeView1")).Visible);
            });
        }

        [Fact]
        public void OpeningAnotherCatalogueShowsItsImagesAndTheSettingsNameIt()
        {
            string secondDb = Path.Combine(m_folder, "second.mdb");
            DataAccessProvider.CreateIndexDb(secondDb);
            DataAccessProvider.Instance.Connect(secondDb);
            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            Directory.CreateDirectory(Path.Combine(m_folder, "second"));
            AddImage(images, Path.Combine("second", "dune.jpg"), -1, 0, 0, null, null);
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);

            WithMainWindow(delegate(Form main)
            {
                // From the folder view, with a folder of the first catalogue selected.
                ((ToolStripItem)Field(main, "FolderViewToolStripMenuItem")).PerformClick();
                MyPhotoIndex.Controls.TreeView folders = (MyPhotoIndex.Controls.TreeView)Field(main, "treeView1");
                folders.SelectedNode = folders.Nodes[0];

                // The file dialog is answered as soon as it shows.
                FileDialog dialog = (FileDialog)Field(main, "openFileDialog1");
                Timer timer = new Timer();
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form form = (Form)typeof(FileDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    if (form != null && form.Visible)
                    {
                        timer.Stop();
                        ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = secondDb;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                    }
                };
                timer.Start();
                ((ToolStripItem)Field(main, "toolStripMenuItem1")).PerformClick();
                timer.Dispose();

                Assert.Equal(new[] { "dune" }, Shown(main));
                Assert.EndsWith(" 1", ((ToolStripItem)Field(main, "ImageCountLabel")).Text);
                Assert.Equal(secondDb, m_settings.GetType().GetProperty("IndexDb").GetValue(m_settings, null));
                Assert.Equal(Path.Combine(m_folder, "second"), Assert.Single(folders.Nodes.Cast<TreeNode>()).Text);
            });
        }

        private static void Search(Form main, string words)
        {
            ((ToolbarAutoCompleteTextBox)Field(main, "toolStripSearchBox")).Text = words;
            Click((ToolStripItem)Field(main, "toolStripSearchButton"));
        }

        /// <summary>
        /// The names of the images the grid shows, in its order.
        /// </summary>
        private static List<string> Shown(Form main)
        {
            List<string> names = new List<string>();
            foreach (IImageData image in ((MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1")).ImageList)
            {
                names.Add(Path.GetFileNameWithoutExtension(image.FileName));
            }
            return names;
        }

        /// <summary>
        /// Starts the program as MainFormTests does and closes it after the test, taking off the
        /// plug-ins the start added to the manager's list.
        /// </summary>
        private static void WithMainWindow(Action<Form> test)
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
                plugins.RemoveRange(pluginsBefore, plugins.Count - pluginsBefore);
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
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
