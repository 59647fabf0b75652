using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Plugins;
using MyPhotoIndex.Settings;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex
{
    /// <summary>
    /// The main window: the filters and tags on the left, the thumbnails of the catalogue on the
    /// right, and below the filters the tray of the selected images.
    /// </summary>
    public partial class Main : Form
    {
        #region Components
        private System.ComponentModel.IContainer components = null;
        private const string DEFAULTINDEXDBNAME = "MyPhotoIndex.mdb";

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ImageCountLabel;
        private MyPhotoIndex.Controls.RichToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel alertIconToolStripStatusLabel;
        private MyPhotoIndex.Controls.MyPhotoIndexSplitContainer splitContainer1;
        private MyPhotoIndex.Controls.MyPhotoIndexPanel cView2;
        private MyPhotoIndex.Controls.MyPhotoIndexSplitContainer splitContainer2;
        private MyPhotoIndex.Controls.MyPhotoIndexSplitContainer splitContainer3;
        private MyPhotoIndex.Controls.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private MyPhotoIndex.Controls.TreeView myPhotoIndexImageTagTreeView1;
        private MyPhotoIndex.Controls.MyPhotoIndexPanel myPhotoIndexPanel1;
        private MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer tagsPaletteThumbnailViewer;
        private System.Windows.Forms.ToolStripButton clearTagsPaletteToolStripButton;
        private MyPhotoIndex.Controls.MyPhotoIndexPanel cView3;
        private MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer SelectedThumbnailViewer;
        private System.Windows.Forms.ToolStripButton Print;
        private System.Windows.Forms.ToolStripButton Mail;
        private System.Windows.Forms.ToolStripButton ClearSelectedToolStripButton;
        private System.Windows.Forms.ToolStripButton SyncSelectedToolStripButton;
        private System.Windows.Forms.ToolStripButton AddTagCategory;
        private System.Windows.Forms.ToolStripButton UnTaggedItemsToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton datePicktoolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem LastWeek;
        private System.Windows.Forms.ToolStripMenuItem LastMonth;
        private System.Windows.Forms.ToolStripButton ShowAllImages;
        private System.Windows.Forms.ToolStripDropDownButton FilterTypeToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem TagsViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FolderViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton shareToolStripButton;
        private MyPhotoIndex.Controls.ZoomTrackBar MyPhotoIndexTrackBar1;
        private MyPhotoIndex.Controls.MyPhotoIndexPanel cView1;
        private MyPhotoIndex.Controls.MyPhotoIndexSplitContainer myPhotoIndexSplitContainer1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private MyPhotoIndex.Controls.MyPhtoIndexToolStrip tabsToolStrip;
        private System.Windows.Forms.ToolStripButton addTabToolStripButton;
        private MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer photoThumbViewer1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton sortOrderToolStripButton;
        private System.Windows.Forms.ToolStripComboBox SortToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel SortToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripButton toolStripSearchButton;
        private MyPhotoIndex.Controls.ToolbarAutoCompleteTextBox toolStripSearchBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem importExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportImagesAndTagsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportImagesAndTags;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem Edit_Delete_MenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stickySelectionModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromDiskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromCameraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuLangEnglish;
        private System.Windows.Forms.ToolStripMenuItem mnuLangHebrew;
        private System.Windows.Forms.ToolStripMenuItem lithuanianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applicationSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem photoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem photo_Rotate_RightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem photo_Rotate_LeftMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem Tools_PrivacyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearCachedPasswordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem photo_ShareMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem findImagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedQueryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savedQueriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GoToHomePageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GotoForumsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.ContextMenuStrip imageContextMenu;
        private System.Windows.Forms.ToolStripMenuItem rcMenuCopy;
        private System.Windows.Forms.ToolStripMenuItem DeletetoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem rcmenuRotateRight90;
        private System.Windows.Forms.ToolStripMenuItem rcmenuRotateLeft90;
        private System.Windows.Forms.ToolStripMenuItem EditImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem PrivacyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EncryptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DecryptToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem UnLockToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem TagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rcMenuRemoveTag;
        private System.Windows.Forms.ToolStripMenuItem addTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem ImageVersionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImageVersionsShowAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageVersionsSetAsPrimaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem createVersionSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem breakVersionSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem rcMenuPrint;
        private System.Windows.Forms.ToolStripMenuItem shareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetAsWpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenContainingFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem ChangeImageDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChangeCommentStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UpdateThumbnailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateSourceLabelToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ContextMenuStrip tagContextMenu;
        private System.Windows.Forms.ToolStripMenuItem removeTagToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip TagTreeContextMenu;
        private System.Windows.Forms.ToolStripMenuItem assignToSelectedImagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem cmAddTag;
        private System.Windows.Forms.ToolStripMenuItem cmRemoveTag;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem sortAlphaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SortByTagDatetoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator sortAlphaToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem cmProperties;
        private System.Windows.Forms.ContextMenuStrip ratingContextMenu;
        private System.Windows.Forms.ToolStripMenuItem rating_clearMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rating_1stars;
        private System.Windows.Forms.ToolStripMenuItem rating_2stars;
        private System.Windows.Forms.ToolStripMenuItem rating_3stars;
        private System.Windows.Forms.ToolStripMenuItem rating_4stars;
        private System.Windows.Forms.ToolStripMenuItem rating_5stars;
        private System.Windows.Forms.ContextMenuStrip SelectedImagesContextMenu;
        private System.Windows.Forms.ToolStripMenuItem RemoveToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip savedQueryContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem savedQueryEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SavedQueryRemoveToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip foldersViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem createTagToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip categoriesContextMenuStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem editCategoriesToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ContextMenuStrip dateTextContextMenu;
        private System.Windows.Forms.ToolStripMenuItem dateTakenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateDigitizedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileNameToolStripMenuItem;
        #endregion

        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Start up
        private void Main_Load(object sender, EventArgs e)
        {
            ApplicationAlert.DefaultOwner = this;
            RestoreLayout();
            InitFilters();
            InitTagsAndCategories();
            InitBackgroundProcesses();
            InitImageOperations();
            LoadPlugins();
            LoadPluginsMenu();
            LoadImages();

            photoThumbViewer1.SelectionChangedEvent += new EventHandler<SelectedImageInfo>(photoThumbViewer1_SelectionChangedEvent);
        }

        /// <summary>
        /// Puts the splitters where the user left them and gives each context menu to the view it
        /// belongs to.
        /// </summary>
        private void RestoreLayout()
        {
            splitContainer1.SplitterDistance = ApplicationSettings.Default.MainSplitterDistance;
            splitContainer2.SplitterDistance = ApplicationSettings.Default.SelectedImagesSplitterDistance;

            photoThumbViewer1.ContextMenuStrip = imageContextMenu;
            SelectedThumbnailViewer.ContextMenuStrip = SelectedImagesContextMenu;
            tagsPaletteThumbnailViewer.ContextMenuStrip = tagContextMenu;
            myPhotoIndexImageTagTreeView1.ContextMenuStrip = TagTreeContextMenu;
            treeView1.ContextMenuStrip = foldersViewContextMenu;
        }

        /// <summary>
        /// Opens the catalogue the settings name, making a new one where there is none, brings an
        /// older one up to date and reads its tags, categories and saved queries. It runs before the
        /// main window is made, so that the upgrade's progress window does not paint a window that
        /// is not laid out yet.
        /// </summary>
        internal static void OpenIndex()
        {
            string indexDb = ApplicationSettings.Default.IndexDb;
            if (string.IsNullOrEmpty(indexDb) == true)
            {
                indexDb = Path.Combine(ApplicationFolders.DefaultConfigurationPath, DEFAULTINDEXDBNAME);
                ApplicationSettings.Default.IndexDb = indexDb;
            }

            if (File.Exists(indexDb) == false)
            {
                DataAccessProvider.CreateIndexDb(indexDb);
            }
            DataAccessProvider.Instance.Connect(indexDb);

            PhotoIndexUpgrader upgrader = new PhotoIndexUpgrader();
            if (upgrader.NeedUpgrade() == true)
            {
                using (AsyncProgressForm progressForm = new AsyncProgressForm(null, MyPhotoIndex.Resources.Resources.UpgradingPhotoIndex, null, DataAccessProvider.Instance.GetImageListSize()))
                {
                    upgrader.UpgradePhotoIndexData(progressForm);
                }
            }

            if (upgrader.ImageCacheNeedUpgrade() == true)
            {
                using (AsyncProgressForm progressForm = new AsyncProgressForm(null, MyPhotoIndex.Resources.Resources.UpgradeImageCache, null, 0))
                {
                    upgrader.UpgradeImageCache(progressForm);
                }
            }

            Singleton<ImageTagCollection>.Instance.Load(DataAccessProvider.Instance);
            Singleton<ImageCategoryCollection>.Instance.Load(DataAccessProvider.Instance);
            Singleton<SavedQueriesCollection>.Instance.Load(DataAccessProvider.Instance);

            ApplicationContext.Instance.ImageCollection = Singleton<Storage>.Instance;
            ApplicationContext.Instance.ImageTagCollection = Singleton<ImageTagCollection>.Instance;
            ApplicationContext.Instance.ImageCategoryCollection = Singleton<ImageCategoryCollection>.Instance;
        }

        /// <summary>
        /// Reads the catalogue's images into the main view and its tags into the tag tree.
        /// </summary>
        private void LoadImages()
        {
            Storage storage = Singleton<Storage>.Instance;
            storage.ImageCollectionLoadedEvent += new EventHandler<EventArgs>(storage_ImageCollectionLoadedEvent);
            storage.LoadImageList();
            photoThumbViewer1.ImageList = storage;
            myPhotoIndexImageTagTreeView1.Load(Singleton<ImageTagCollection>.Instance);

            if (storage.UnFiltered.Count == 0 &&
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.MainForm_EmptyIndexStartImportWizard, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                fromDiskToolStripMenuItem_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The image collection was loaded or filtered: the view shows it and the status bar
        /// counts it.
        /// </summary>
        void storage_ImageCollectionLoadedEvent(object sender, EventArgs e)
        {
            ImageCountLabel.Text = MyPhotoIndex.Resources.Resources.StstusBarImageCount + " " + Singleton<Storage>.Instance.Count;
            photoThumbViewer1.Refresh();
        }

        /// <summary>
        /// Loads the plug-ins found in the Plugins folder beside the program, giving them the
        /// application context with the settings manager. The plug-in libraries are read first,
        /// so that the settings file can name their settings types.
        /// </summary>
        private static void LoadPlugins()
        {
            string programFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Manager.Init(Path.Combine(programFolder, "Plugins"));

            ApplicationContext.Instance.SettingsManager = DynamicConfiguration.Default;
            Manager.LoadPlugins(ApplicationContext.Instance);
        }
        #endregion

        #region Browse
        private void MyPhotoIndexTrackBar1_ValueChanged(object sender, EventArgs e)
        {
            photoThumbViewer1.ImageColumns = MyPhotoIndexTrackBar1.Value;
        }

        /// <summary>
        /// The selected images tray shows the images selected in the main view.
        /// </summary>
        void photoThumbViewer1_SelectionChangedEvent(object sender, SelectedImageInfo e)
        {
            SelectedThumbnailViewer.ImageList = new SelectedImagesCollection(photoThumbViewer1.ImageList, photoThumbViewer1.SelectedImages);
        }

        private void cView3_ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == Print)
            {
                PrintSelectedImages();
            }
            else if (e.ClickedItem == Mail)
            {
                ShareSelectedImages();
            }
            else if (e.ClickedItem == ClearSelectedToolStripButton)
            {
                foreach (int imageId in new List<int>(photoThumbViewer1.SelectedImages))
                {
                    photoThumbViewer1.SelectImage(imageId, false);
                }
            }
            else if (e.ClickedItem == SyncSelectedToolStripButton)
            {
                // The main view shows only the images in the tray, still selected.
                List<int> selectedImages = new List<int>(photoThumbViewer1.SelectedImages);
                photoThumbViewer1.ImageList = new SelectedImagesCollection(photoThumbViewer1.ImageList, selectedImages);
                foreach (int imageId in selectedImages)
                {
                    photoThumbViewer1.SelectImage(imageId, true);
                }
            }
        }

        private void cView2_ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == UnTaggedItemsToolStripButton)
            {
                ShowUnTaggedImages();
            }
            else if (e.ClickedItem == AddTagCategory)
            {
                AddNewTag();
            }
            else if (e.ClickedItem == ShowAllImages)
            {
                ShowAllImagesInView();
            }
            else if (e.ClickedItem == shareToolStripButton)
            {
                ShareSelectedImages();
            }
        }

        private void RemoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (int imageId in new List<int>(SelectedThumbnailViewer.SelectedImages))
            {
                photoThumbViewer1.SelectImage(imageId, false);
            }
        }
        #endregion

        #region Layout
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            ApplicationSettings.Default.MainSplitterDistance = splitContainer1.SplitterDistance;
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            ApplicationSettings.Default.SelectedImagesSplitterDistance = splitContainer2.SplitterDistance;
        }

        /// <summary>
        /// A dark line under the menu parts it from the panes below.
        /// </summary>
        private void menuStrip1_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(108, 131, 158)))
            {
                e.Graphics.DrawLine(pen, 0, menuStrip1.Height - 1, menuStrip1.Width, menuStrip1.Height - 1);
            }
        }

        /// <summary>
        /// A dark line over the status bar parts it from the panes above.
        /// </summary>
        private void statusStrip1_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(108, 131, 158)))
            {
                e.Graphics.DrawLine(pen, 0, 0, statusStrip1.Width, 0);
            }
        }
        #endregion

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps the settings and shuts the plug-ins down however the window is closed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ApplicationSettings.Default.Save();
            DynamicConfiguration.Default.Save();
            Manager.UnloadPlugins();
            Singleton<Storage>.Instance.Dispose();
            base.OnFormClosed(e);
        }
    }
}
