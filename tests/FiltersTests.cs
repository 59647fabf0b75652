/*
 * Opens the program's main window on a three-picture catalogue built by the constructor. It checks
 * what the thumbnail grid shows after date filters, searches, sort changes, the folder view and
 * the opening of another catalogue. Helpers from TestProgram, brought in by the static import,
 * start the window, reach its controls by field name and answer its dialogs. Shown turns the
 * grid's image list into file names without extensions, so each assertion compares names in
 * display order. Dates taken are set relative to the time the test runs, so the week and month
 * filters split the three pictures the same way on every run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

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
        /// <summary>
        /// Each test instance gets its own catalogue folder, deleted again in Dispose.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "filters-" + Guid.NewGuid().ToString("N"));

        public FiltersTests()
        {
            NewCatalogue(m_folder);
            Directory.CreateDirectory(Path.Combine(m_folder, "trip"));
            // The tag collection is loaded from the current catalogue before Beach is created. The
            // id that comes back is stored as text in the cliff's ImageTags column.
            Singleton<ImageTagCollection>.Instance.Load(DataAccessProvider.Instance);
            int beach = Singleton<ImageTagCollection>.Instance.Create(null, "Beach").Id;

            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            // Categories are bit masks. 1 << 1 is 2, category 1, for the boat; 1 << 0 is 1,
            // category 0, for the cliff; the apple's 0 means no category.
            AddImage(images, Path.Combine("trip", "boat.jpg"), -20, 5, 1 << 1, "Sunset at sea", null);
            AddImage(images, "apple.jpg", -3, 2, 0, null, null);
            AddImage(images, "cliff.jpg", -60, 0, 1 << 0, null, beach.ToString());
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
        }

        /// <summary>
        /// AddPicture makes the row for a path under the catalogue folder. The rest fills the
        /// columns that the filters, the search and the sort read, and a null comment or null tags
        /// write null into those columns.
        /// </summary>
        private void AddImage(DataTable images, string name, int daysAgo, int rating, int categories, string comment, string tags)
        {
            DataRow row = AddPicture(images, Path.Combine(m_folder, name));
            row["DateTaken"] = DateTime.Now.AddDays(daysAgo);
            row["Rating"] = rating;
            row["Categories"] = categories;
            row["ImageDescription"] = comment;
            row["ImageTags"] = tags;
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
                // LastWeek keeps only the apple, taken 3 days ago. LastMonth adds the boat, taken
                // 20 days ago, and still leaves out the cliff, taken 60 days ago.
                Assert.Equal(new[] { "apple" }, Shown(main));
                ((ToolStripItem)Field(main, "LastMonth")).PerformClick();
                Assert.Equal(new[] { "apple", "boat" }, Shown(main));

                // The search ignores case. "sunset SEA" matches the boat's comment, "beach"
                // matches the cliff's tag, and "app" matches only the apple, through its file
                // name.
                Search(main, "sunset SEA");
                Assert.Equal(new[] { "boat" }, Shown(main));
                Search(main, "beach");
                Assert.Equal(new[] { "cliff" }, Shown(main));
                Search(main, "app");
                Assert.Equal(new[] { "apple" }, Shown(main));
                // Every word must be held.
                Search(main, "sea beach");
                Assert.Empty(Shown(main));

                // Show all clears both the month filter and the last search, bringing back all
                // three pictures.
                Click((ToolStripItem)Field(main, "ShowAllImages"));
                Assert.Equal(new[] { "apple", "boat", "cliff" }, Shown(main));
                // The count label ends with the number of images shown.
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
                // The expected ascending order for each key, in the combo box's order. Date taken
                // goes cliff, boat, apple; rating goes 0, 2, 5; category goes 0 (none), 1, 2. Each
                // key first shows descending, so the reversed list is checked first. One click of
                // the order button then gives ascending, and a second click restores descending
                // before the next key.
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
                // After the loop the key is Category, still descending: boat (category 1) before
                // apple (none), and the cliff is filtered out.
                Assert.Equal(new[] { "boat", "apple" }, Shown(main));
                sortBox.SelectedIndex = 0;
            });
        }

        [Fact]
        public void TheFolderViewListsTheFoldersOfTheImagesAndShowsTheOneSelected()
        {
            WithMainWindow(delegate(Form main)
            {
                // The folder tree lists each folder that holds an image: the catalogue folder for
                // the apple and the cliff, and trip for the boat. Nodes show full paths.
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
            // The dune row is written into second.mdb, while the settings still name the first
            // catalogue, which the window opens with.
            CurrentCatalogue(secondDb);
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
                // The dialog's file name box is reached through its fileNameComboBox field and
                // given the path of the second catalogue.
                Answer(delegate(Form form) { ((Control)Field(dialog, "fileNameComboBox")).Text = secondDb; });
                ((ToolStripItem)Field(main, "toolStripMenuItem1")).PerformClick();

                // After the open, the grid, the count, the IndexDb setting and the folder tree all
                // reflect the second catalogue, whose only folder is second.
                Assert.Equal(new[] { "dune" }, Shown(main));
                Assert.EndsWith(" 1", ((ToolStripItem)Field(main, "ImageCountLabel")).Text);
                Assert.Equal(secondDb, Settings.GetType().GetProperty("IndexDb").GetValue(Settings, null));
                Assert.Equal(Path.Combine(m_folder, "second"), Assert.Single(folders.Nodes.Cast<TreeNode>()).Text);
            });
        }

        [Fact]
        public void OpeningAFileThatIsNotACatalogueTellsTheUserAndKeepsTheOpenOne()
        {
            string notes = Path.Combine(m_folder, "notes.txt");
            File.WriteAllText(notes, "not a catalogue");
            object indexDb = Settings.GetType().GetProperty("IndexDb").GetValue(Settings, null);
            WithMainWindow(delegate(Form main)
            {
                string told = null;
                FileDialog dialog = (FileDialog)Field(main, "openFileDialog1");
                Answer(delegate(Form form)
                {
                    ((Control)Field(dialog, "fileNameComboBox")).Text = notes;
                    // This Answer is set up only once the file dialog shows, so it catches the
                    // next form, the alert about the bad file. The alert's title is kept, and OK
                    // closes it.
                    Answer(delegate(Form alert) { told = alert.Text; alert.DialogResult = DialogResult.OK; });
                });
                ((ToolStripItem)Field(main, "toolStripMenuItem1")).PerformClick();

                Assert.NotNull(told);
                // The open catalogue stays in place: three images are shown, the IndexDb setting
                // is unchanged and the provider still counts three rows.
                Assert.Equal(3, Shown(main).Count);
                Assert.Equal(indexDb, Settings.GetType().GetProperty("IndexDb").GetValue(Settings, null));
                Assert.Equal(3, DataAccessProvider.Instance.GetImageListSize());
            });
        }

        private static void Search(Form main, string words)
        {
            ((ToolbarAutoCompleteTextBox)Field(main, "toolStripSearchBox")).Text = words;
            // The search runs only when the search button is clicked after the text is set.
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
                // Extensions are dropped, so names compare as apple rather than apple.jpg.
                names.Add(Path.GetFileNameWithoutExtension(image.FileName));
            }
            return names;
        }
    }
}
