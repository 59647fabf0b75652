using System;
using System.IO;
using System.Windows.Forms;

using MyPhotoIndex.ImageBank;
using MyPhotoIndex.ImageBank.Query;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Settings;

namespace MyPhotoIndex
{
    // Filters, search, sort, the folder view and opening another catalogue (issue 10)
    public partial class Main
    {
        /// <summary>
        /// Offers the sort keys, the first (date taken, newest first) being the catalogue's own
        /// order, and wires the drop-down items, whose clicks the tool strip does not report.
        /// </summary>
        private void InitFilters()
        {
            SortToolStripComboBox.Items.AddRange(new object[] {
                MyPhotoIndex.Resources.Resources.DateTakenFilterString,
                MyPhotoIndex.Resources.Resources.FileNameSortString,
                MyPhotoIndex.Resources.Resources.ImportOrderFilterString,
                MyPhotoIndex.Resources.Resources.RatingFilterString,
                MyPhotoIndex.Resources.Resources.CategorySortString });
            SortToolStripComboBox.SelectedIndex = 0;
            SortToolStripComboBox.SelectedIndexChanged += new EventHandler(SortToolStripComboBox_SelectedIndexChanged);

            datePicktoolStripSplitButton.DropDownItemClicked += new ToolStripItemClickedEventHandler(datePicktoolStripSplitButton_DropDownItemClicked);
            FilterTypeToolStripDropDownButton.DropDownItemClicked += new ToolStripItemClickedEventHandler(FilterTypeToolStripDropDownButton_DropDownItemClicked);
        }

        private void cView1_ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == sortOrderToolStripButton)
            {
                // The button turns over its Checked state (ascending) only after ItemClicked.
                SortImages(!sortOrderToolStripButton.Checked);
            }
            else if (e.ClickedItem == toolStripSearchButton)
            {
                string[] words = toolStripSearchBox.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Singleton<Storage>.Instance.Filter(new QueryParameter[] { new SearchQueryParameter(words) });
            }
        }

        void SortToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortImages(sortOrderToolStripButton.Checked);
        }

        /// <summary>
        /// Orders the images by the key chosen in the sort box; images alike in it keep the
        /// import order.
        /// </summary>
        private void SortImages(bool ascending)
        {
            string sortKey = (string)SortToolStripComboBox.SelectedItem;
            Comparison<IImageData> compareKeys;
            if (sortKey == MyPhotoIndex.Resources.Resources.FileNameSortString)
            {
                compareKeys = delegate(IImageData x, IImageData y) { return string.Compare(Path.GetFileName(x.FileName), Path.GetFileName(y.FileName), StringComparison.CurrentCultureIgnoreCase); };
            }
            else if (sortKey == MyPhotoIndex.Resources.Resources.ImportOrderFilterString)
            {
                compareKeys = delegate(IImageData x, IImageData y) { return 0; };
            }
            else if (sortKey == MyPhotoIndex.Resources.Resources.RatingFilterString)
            {
                compareKeys = delegate(IImageData x, IImageData y) { return x.Rating.CompareTo(y.Rating); };
            }
            else if (sortKey == MyPhotoIndex.Resources.Resources.CategorySortString)
            {
                // By the first category; an image without one comes before those that have one.
                compareKeys = delegate(IImageData x, IImageData y)
                {
                    int[] xCategories = x.Categories;
                    int[] yCategories = y.Categories;
                    return (xCategories.Length == 0 ? -1 : xCategories[0]).CompareTo(yCategories.Length == 0 ? -1 : yCategories[0]);
                };
            }
            else
            {
                compareKeys = delegate(IImageData x, IImageData y) { return x.DateTaken.CompareTo(y.DateTaken); };
            }

            Singleton<Storage>.Instance.Sort(delegate(IImageData x, IImageData y)
            {
                int result = compareKeys(x, y);
                if (result == 0)
                {
                    result = x.Id.CompareTo(y.Id);
                }
                return ascending ? result : -result;
            });
        }

        /// <summary>
        /// The images taken in the last week or the last month, up to now.
        /// </summary>
        void datePicktoolStripSplitButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DateTime now = DateTime.Now;
            DateTime from = (e.ClickedItem == LastWeek) ? now.AddDays(-7) : now.AddMonths(-1);
            Singleton<Storage>.Instance.Filter(new QueryParameter[] { new DateRangeQueryParameter(from, now) });
        }

        /// <summary>
        /// The left tree shows the tags or the folders of the catalogued images.
        /// </summary>
        void FilterTypeToolStripDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            bool folderView = (e.ClickedItem == FolderViewToolStripMenuItem);
            if (folderView == true)
            {
                LoadFolders();
            }
            treeView1.Visible = folderView;
            myPhotoIndexImageTagTreeView1.Visible = !folderView;
        }

        /// <summary>
        /// A node for each folder that holds catalogued images, named by its path.
        /// </summary>
        private void LoadFolders()
        {
            // Without a selection, Clear does not select the other nodes in turn, each of them
            // filtering the view.
            treeView1.SelectedNode = null;
            treeView1.Nodes.Clear();
            foreach (IImageData imageData in Singleton<Storage>.Instance.UnFiltered.Values)
            {
                string folder = Path.GetDirectoryName(imageData.FileName);
                if (treeView1.Nodes.ContainsKey(folder) == false)
                {
                    treeView1.Nodes.Add(folder, folder).ToolTipText = folder;
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Singleton<Storage>.Instance.Filter(new QueryParameter[] { new FolderQueryParameter(e.Node.Name) });
        }

        /// <summary>
        /// Opens the catalogue file the user picks: the settings name it from now on, and the
        /// views show its images and tags.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            ApplicationSettings.Default.IndexDb = openFileDialog1.FileName;
            OpenIndex();
            Singleton<Storage>.Instance.LoadImageList();
            photoThumbViewer1.ImageList = Singleton<Storage>.Instance;
            photoThumbViewer1_SelectionChangedEvent(this, null);
            myPhotoIndexImageTagTreeView1.Load(Singleton<ImageTagCollection>.Instance);
            if (treeView1.Visible == true)
            {
                LoadFolders();
            }
        }

        private void ShowAllImagesInView()
        {
            myPhotoIndexImageTagTreeView1.UncheckAll();
            Singleton<Storage>.Instance.Filter(null);
        }
    }
}
