/*
 * Runs the main window of the photo catalogue. The static OpenIndex opens or creates the catalogue
 * database and fills the shared tag, category and saved-query singletons; Main_Load then wires the
 * filters, tags, categories, background progress and plug-ins, and loads the image list last. The
 * state the handlers share lives in singletons: Storage holds every image and the current filter
 * and sort, and the tag and category collections back the trees and menus. Most actions work on
 * the main thumbnail viewer's selection: the tray, rotation, rating, tagging, encryption,
 * deletion, printing, sharing and the utility plug-ins. After changing an image, the handlers call
 * its Update. Closing the window saves both settings stores, unloads the plug-ins and disposes
 * Storage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using CameraStandIn;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.ImageBank.Query;
using MyPhotoIndex.Importer;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using MyPhotoIndex.Settings;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.VersionCheck;
using MyPhotoIndex.Wizards.Import;

namespace MyPhotoIndex
{
    /// <summary>
    /// The main window: the filters and tags on the left, the thumbnails of the catalogue on the
    /// right, and below the filters the tray of the selected images.
    /// </summary>
    public partial class Main : Form
    {
        #region Components
        /// <summary>
        /// Owns the designer's components and also the background-processes timer, which
        /// InitBackgroundProcesses creates inside it, so Dispose frees the timer along with them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// File name used in the default configuration folder when the settings name no catalogue.
        /// OpenIndex writes the resulting path back into the settings, so this default is chosen
        /// only once.
        /// </summary>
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

        /// <summary>
        /// Only builds the controls. All wiring waits for Main_Load, which expects OpenIndex to
        /// have filled the catalogue singletons before the window is shown.
        /// </summary>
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
            // Set first, so that any alert raised by the steps below, such as the empty-catalogue
            // question in LoadImages, is owned by this window.
            ApplicationAlert.DefaultOwner = this;
            // The order matters. LoadCategories, inside InitTagsAndCategories, reads the category
            // collection that OpenIndex loaded. InitBackgroundProcesses puts the progress reporter
            // into the context before LoadPlugins hands that context to the plug-ins.
            // LoadPluginsMenu can only list plug-ins that LoadPlugins has loaded.
            RestoreLayout();
            InitFilters();
            InitTagsAndCategories();
            InitBackgroundProcesses();
            InitImageOperations();
            LoadPlugins();
            LoadPluginsMenu();
            // Loaded last, so that the import wizard it may open finds the tag tree, filters and
            // plug-ins already wired.
            LoadImages();

            // LoadPluginsMenu has already added the utility plug-ins' handler to this same event.
            // With the default event, handlers run in subscription order, so the plug-ins hear of
            // a change before the tray is rebuilt.
            photoThumbViewer1.SelectionChangedEvent += new EventHandler<SelectedImageInfo>(photoThumbViewer1_SelectionChangedEvent);
        }

        /// <summary>
        /// Puts the splitters where the user left them and gives each context menu to the view it
        /// belongs to.
        /// </summary>
        private void RestoreLayout()
        {
            // The distances are the ones the SplitterMoved handlers store. RestoreLayout also runs
            // again after the settings dialog closes with OK, so changed settings reach the
            // splitters at once.
            splitContainer1.SplitterDistance = ApplicationSettings.Default.MainSplitterDistance;
            splitContainer2.SplitterDistance = ApplicationSettings.Default.SelectedImagesSplitterDistance;

            // Each viewer and tree gets its own menu: the main view the image menu, the tray its
            // Remove menu, the palette its remove-tag menu, and the tag tree and the folder tree
            // theirs. Reassigning them on a second call changes nothing.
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
            // An empty setting falls back to the default file in the configuration folder, and
            // that path is stored so the next start uses it.
            string indexDb = ApplicationSettings.Default.IndexDb;
            if (string.IsNullOrEmpty(indexDb) == true)
            {
                indexDb = Path.Combine(ApplicationFolders.DefaultConfigurationPath, DEFAULTINDEXDBNAME);
                ApplicationSettings.Default.IndexDb = indexDb;
            }

            // Taken before CreateIndexDb, so it records whether the file existed. That decides
            // below whether the data upgrade needs a progress window.
            bool newIndex = (File.Exists(indexDb) == false);
            if (newIndex == true)
            {
                DataAccessProvider.CreateIndexDb(indexDb);
            }
            // Every later step, the upgrades and the collection loads, goes through this
            // connection. Opening another catalogue from the File menu reconnects here as well.
            DataAccessProvider.Instance.Connect(indexDb);

            PhotoIndexUpgrader upgrader = new PhotoIndexUpgrader();
            if (upgrader.NeedUpgrade() == true)
            {
                if (newIndex == true)
                {
                    // A new catalogue has no images: it only gets the version, with no progress
                    // to show.
                    upgrader.UpgradePhotoIndexData(null);
                }
                else
                {
                    // The progress form's maximum is the number of images in the catalogue, and
                    // the form is disposed when the upgrade returns.
                    using (AsyncProgressForm progressForm = new AsyncProgressForm(null, MyPhotoIndex.Resources.Resources.UpgradingPhotoIndex, null, DataAccessProvider.Instance.GetImageListSize()))
                    {
                        upgrader.UpgradePhotoIndexData(progressForm);
                    }
                }
            }

            if (upgrader.ImageCacheNeedUpgrade() == true)
            {
                // The image cache upgrade is checked separately, for a new catalogue as well, and
                // its progress window starts with a maximum of 0.
                using (AsyncProgressForm progressForm = new AsyncProgressForm(null, MyPhotoIndex.Resources.Resources.UpgradeImageCache, null, 0))
                {
                    upgrader.UpgradeImageCache(progressForm);
                }
            }

            // Loaded only after the upgrades, so the collections read the data in its upgraded
            // form. toolStripMenuItem1_Click relies on this reload to switch catalogues.
            Singleton<ImageTagCollection>.Instance.Load(DataAccessProvider.Instance);
            Singleton<ImageCategoryCollection>.Instance.Load(DataAccessProvider.Instance);
            Singleton<SavedQueriesCollection>.Instance.Load(DataAccessProvider.Instance);

            // The context that LoadPlugins later gives to the plug-ins carries these same
            // singletons.
            ApplicationContext.Instance.ImageCollection = Singleton<Storage>.Instance;
            ApplicationContext.Instance.ImageTagCollection = Singleton<ImageTagCollection>.Instance;
            ApplicationContext.Instance.ImageCategoryCollection = Singleton<ImageCategoryCollection>.Instance;
        }

        /// <summary>
        /// Reads the catalogue's images into the main view and its tags into the tag tree.
        /// </summary>
        private void LoadImages()
        {
            // Subscribed before LoadImageList, so the handler's count and repaint can follow the
            // first load too.
            Storage storage = Singleton<Storage>.Instance;
            storage.ImageCollectionLoadedEvent += new EventHandler<EventArgs>(storage_ImageCollectionLoadedEvent);
            storage.LoadImageList();
            // The main view is given Storage itself, so Filter and Sort calls on the singleton
            // change what it shows.
            photoThumbViewer1.ImageList = storage;
            myPhotoIndexImageTagTreeView1.Load(Singleton<ImageTagCollection>.Instance);

            // The wizard is offered only when the catalogue holds no images at all, counted before
            // any filter, and only if the user answers Yes.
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
            // Counts the images Storage holds after its filter, not UnFiltered, so the label tells
            // how many the view shows.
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
            // The Plugins folder is looked up beside the running assembly, not in the working
            // folder, so it is found however the program is started.
            string programFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Manager.Init(Path.Combine(programFolder, "Plugins"));

            // Set before Manager.LoadPlugins, so the context handed to the plug-ins already
            // carries the settings manager.
            ApplicationContext.Instance.SettingsManager = DynamicConfiguration.Default;
            Manager.LoadPlugins(ApplicationContext.Instance);
        }
        #endregion

        #region Browse
        private void MyPhotoIndexTrackBar1_ValueChanged(object sender, EventArgs e)
        {
            // The bar's value is used directly as the number of thumbnail columns in the main
            // view.
            photoThumbViewer1.ImageColumns = MyPhotoIndexTrackBar1.Value;
        }

        /// <summary>
        /// The selected images tray shows the images selected in the main view; without any it
        /// shows nothing, not the empty catalogue's message.
        /// </summary>
        void photoThumbViewer1_SelectionChangedEvent(object sender, SelectedImageInfo e)
        {
            // A new SelectedImagesCollection is made on each change from the view's current list
            // and selection. The handler is also called with a null argument after deletions and
            // catalogue switches, which works because the argument is not read.
            SelectedThumbnailViewer.ImageList = (photoThumbViewer1.SelectedImages.Count == 0) ? null : new SelectedImagesCollection(photoThumbViewer1.ImageList, photoThumbViewer1.SelectedImages);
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
                // Walks a copy of the selection, as each SelectImage call changes the collection
                // being walked.
                foreach (int imageId in new List<int>(photoThumbViewer1.SelectedImages))
                {
                    photoThumbViewer1.SelectImage(imageId, false);
                }
            }
            else if (e.ClickedItem == SyncSelectedToolStripButton)
            {
                // The main view shows only the images in the tray, still selected.
                List<int> selectedImages = new List<int>(photoThumbViewer1.SelectedImages);
                // Narrows the main view to the selected images. A tag click or the untagged button
                // puts Storage back through FilterImagesByTags.
                photoThumbViewer1.ImageList = new SelectedImagesCollection(photoThumbViewer1.ImageList, selectedImages);
                // Selects each image again on the new list, from the copy taken before the list
                // was replaced.
                foreach (int imageId in selectedImages)
                {
                    photoThumbViewer1.SelectImage(imageId, true);
                }
            }
        }

        private void cView2_ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each button of the tags pane toolbar goes to its own action. The share button works
            // on the main view's selection, like the tray's Mail button.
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
            // Deselecting in the main view is what takes the images out of the tray, since the
            // tray only mirrors the main view's selection.
            foreach (int imageId in new List<int>(SelectedThumbnailViewer.SelectedImages))
            {
                photoThumbViewer1.SelectImage(imageId, false);
            }
        }
        #endregion

        #region Layout
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Stored on each move and read back by RestoreLayout at the next start.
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
            // Same colour as the line over the status bar. The line sits on the strip's last pixel
            // row, Height - 1, inside its own area.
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
                // Drawn on row 0, the top edge of the status strip.
                e.Graphics.DrawLine(pen, 0, 0, statusStrip1.Width, 0);
            }
        }
        #endregion

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing goes through OnFormClosed, which saves the settings and unloads the
            // plug-ins.
            Close();
        }

        /// <summary>
        /// Keeps the settings and shuts the plug-ins down however the window is closed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The settings are saved before the plug-ins are unloaded and Storage is disposed, so
            // a failure in those later steps does not lose them.
            ApplicationSettings.Default.Save();
            DynamicConfiguration.Default.Save();
            Manager.UnloadPlugins();
            Singleton<Storage>.Instance.Dispose();
            base.OnFormClosed(e);
        }

        #region Operations on the selected images
        /// <summary>
        /// A read-only file is not deleted from the disk but renamed with this prefix.
        /// </summary>
        private const string READ_ONLY_DELETED_PREFIX = "deleted_";

        /// <summary>
        /// The program the files are handed to for opening their folder or editing them.
        /// </summary>
        private const string HOST_OPENER = "xdg-open";

        /// <summary>
        /// Wires the menu items that the designer leaves unwired, and the rating stars and the
        /// text of the thumbnails to their menus; the thumbnails show the date taken.
        /// </summary>
        private void InitImageOperations()
        {
            // The Photo menu's rotate items reuse the right-click menu's handlers, so both menus
            // act on the same selection in the same way.
            photo_Rotate_RightMenuItem.Click += new EventHandler(rcmenuRotateRight90_Click);
            photo_Rotate_LeftMenuItem.Click += new EventHandler(rcmenuRotateLeft90_Click);
            DecryptToolStripMenuItem.Click += new EventHandler(DecryptToolStripMenuItem_Click);
            ClearCachedPasswordsToolStripMenuItem.Click += new EventHandler(ClearCachedPasswordsToolStripMenuItem_Click);
            invertSelectionToolStripMenuItem.Click += new EventHandler(invertSelectionToolStripMenuItem_Click);
            moveToFolderToolStripMenuItem.Click += new EventHandler(moveToFolderToolStripMenuItem_Click);
            // InitTagsAndCategories adds a second handler to this event for the categories box.
            // Each handler checks its own thumbnail icon, so they do not clash.
            photoThumbViewer1.ThumbnailMouseDownEvent += new EventHandler<ThumbnailMouseEventArgs>(photoThumbViewer1_RatingMouseDownEvent);
            dateTakenToolStripMenuItem.Click += delegate { SetThumbnailText(ThumbnailTextInfo.DateTaken); };
            dateDigitizedToolStripMenuItem.Click += delegate { SetThumbnailText(ThumbnailTextInfo.DateDigitized); };
            fileNameToolStripMenuItem.Click += delegate { SetThumbnailText(ThumbnailTextInfo.FileName); };
            // Starts on the date taken, which also sets the text menu's check marks to match.
            SetThumbnailText(ThumbnailTextInfo.DateTaken);
        }

        /// <summary>
        /// The images selected in the main view.
        /// </summary>
        private List<IImageData> SelectedImagesData
        {
            get
            {
                // Builds a new list on each read, so callers read it once into a local. Ids for
                // which Storage returns no image are left out, so the list can be shorter than the
                // selection.
                List<IImageData> images = new List<IImageData>();
                foreach (int imageId in photoThumbViewer1.SelectedImages)
                {
                    IImageData imageData = Singleton<Storage>.Instance[imageId];
                    if (imageData != null)
                    {
                        images.Add(imageData);
                    }
                }
                return images;
            }
        }

        private static IEncryptedFormatProvider EncryptedFormatProvider
        {
            // Looked up on each use by the encrypted extension among the registered format
            // providers, and cast to the encryption interface.
            get { return (IEncryptedFormatProvider)ImageFormatProviders.Default[EncryptedImageFormatProvider.ENCRYPTED_EXTENTION]; }
        }

        private void rcmenuRotateRight90_Click(object sender, EventArgs e)
        {
            // Rotate90FlipNone turns the image clockwise; Rotate270FlipNone, used for left, is a
            // quarter turn counterclockwise.
            RotateSelectedImages(RotateFlipType.Rotate90FlipNone);
        }

        private void rcmenuRotateLeft90_Click(object sender, EventArgs e)
        {
            RotateSelectedImages(RotateFlipType.Rotate270FlipNone);
        }

        private void RotateSelectedImages(RotateFlipType rotationType)
        {
            foreach (IImageData imageData in SelectedImagesData)
            {
                imageData.Rotate(rotationType);
            }
        }

        /// <summary>
        /// A click on the rating stars of a thumbnail opens the rating menu there, one on its text
        /// the menu of what the text shows.
        /// </summary>
        void photoThumbViewer1_RatingMouseDownEvent(object sender, ThumbnailMouseEventArgs e)
        {
            // Only left clicks open a menu, placed at the click point in the viewer's coordinates.
            if (e.MouseButton == MouseButtons.Left && e.ThumbnailIcon == ThumbnailIcon.Rating)
            {
                ratingContextMenu.Show(photoThumbViewer1, new Point(e.X, e.Y));
            }
            else if (e.MouseButton == MouseButtons.Left && e.ThumbnailIcon == ThumbnailIcon.DateText)
            {
                dateTextContextMenu.Show(photoThumbViewer1, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// The main view shows this under its thumbnails, and the text menu checks it.
        /// </summary>
        private void SetThumbnailText(ThumbnailTextInfo textInfo)
        {
            // Exactly one of the three text menu items ends up checked: the one that matches
            // textInfo.
            photoThumbViewer1.ThumbnailTextInfoDisplayType = textInfo;
            dateTakenToolStripMenuItem.Checked = (textInfo == ThumbnailTextInfo.DateTaken);
            dateDigitizedToolStripMenuItem.Checked = (textInfo == ThumbnailTextInfo.DateDigitized);
            fileNameToolStripMenuItem.Checked = (textInfo == ThumbnailTextInfo.FileName);
        }

        /// <summary>
        /// The rating menu's items are in order: clear, then 1 to 5 stars.
        /// </summary>
        private void rating_Stars_Click(object sender, EventArgs e)
        {
            // The rating is the clicked item's position: clear is 0, and rating_3stars at index 3
            // gives 3. A separator or new item placed before them would shift every rating by one.
            int rating = ratingContextMenu.Items.IndexOf((ToolStripItem)sender);
            foreach (IImageData imageData in SelectedImagesData)
            {
                imageData.Rating = rating;
                // Update(false, false) is the call used after changing stored fields such as
                // rating, comment, dates, tags, categories and file name.
                imageData.Update(false, false);
            }
        }

        private void ChangeCommentStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            // With nothing selected, no dialog is shown.
            if (images.Count == 0)
            {
                return;
            }

            TextBox commentTextBox = new TextBox();
            // The box starts with the first selected image's comment. On OK, that one text
            // replaces the comment of every selected image.
            commentTextBox.Text = images[0].Comment;
            if (ShowImageDataDialog(ChangeCommentStripMenuItem, commentTextBox) != DialogResult.OK)
            {
                return;
            }

            foreach (IImageData imageData in images)
            {
                imageData.Comment = commentTextBox.Text;
                imageData.Update(false, false);
            }
        }

        private void DatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count == 0)
            {
                return;
            }

            // Both pickers start from the first selected image. On OK, both dates are written to
            // every selected image, including one whose dates the user left as they were.
            DateTimePicker dateTakenPicker = CreateDatePicker(images[0].DateTaken);
            DateTimePicker dateDigitizedPicker = CreateDatePicker(images[0].DateDigitized);
            // The labels reuse the thumbnail text menu's item texts, so they read as that menu
            // does.
            if (ShowImageDataDialog(DatesToolStripMenuItem, CreateLabel(dateTakenToolStripMenuItem.Text), dateTakenPicker,
                CreateLabel(dateDigitizedToolStripMenuItem.Text), dateDigitizedPicker) != DialogResult.OK)
            {
                return;
            }

            foreach (IImageData imageData in images)
            {
                imageData.DateTaken = dateTakenPicker.Value;
                imageData.DateDigitized = dateDigitizedPicker.Value;
                imageData.Update(false, false);
            }
        }

        private void UpdateThumbnailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (IImageData imageData in SelectedImagesData)
            {
                // The second argument is true here, as in the encrypt, unlock, decrypt and
                // forget-passwords handlers; the other edits pass false.
                imageData.Update(false, true);
            }
        }

        private void Edit_Delete_MenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedImages();
        }

        private void DeletetoolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedImages();
        }

        /// <summary>
        /// Takes the selected images out of the catalogue once the user agrees, and their files
        /// off the disk when the user asks; a read-only file is renamed instead.
        /// </summary>
        private void DeleteSelectedImages()
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count == 0)
            {
                return;
            }

            // The check box decides for the whole batch. deleteFromDisk is read from it again for
            // each image, so a read-only file turning it off below affects only that image.
            CheckBox deleteFromDiskCheckBox = new CheckBox();
            deleteFromDiskCheckBox.Text = MyPhotoIndex.Resources.Resources.DeleteFromDisk;
            Label alertLabel = CreateLabel(MyPhotoIndex.Resources.Resources.DeleteImageAlert);
            // Taller than CreateLabel's 20 pixels, so the warning has room; the dialog's height
            // grows with it.
            alertLabel.Height = 40;
            if (ShowImageDataDialog(MyPhotoIndex.Resources.Resources.DeleteImageAlertTitle, alertLabel, deleteFromDiskCheckBox) != DialogResult.OK)
            {
                return;
            }

            Storage storage = Singleton<Storage>.Instance;
            foreach (IImageData imageData in images)
            {
                bool deleteFromDisk = deleteFromDiskCheckBox.Checked;
                string fileName = imageData.FileName;
                // A read-only file is renamed in its own folder with the prefix, so photos/a.jpg
                // becomes photos/deleted_a.jpg, after a warning that names both. The image is then
                // passed to Remove with false.
                if (deleteFromDisk && File.Exists(fileName) &&
                    (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    ApplicationAlert.Show(string.Format(MyPhotoIndex.Resources.Resources.FileIsMarkedAsReadOnly, fileName, READ_ONLY_DELETED_PREFIX),
                        MyPhotoIndex.Resources.Resources.DeleteImageAlertTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    File.Move(fileName, Path.Combine(Path.GetDirectoryName(fileName), READ_ONLY_DELETED_PREFIX + Path.GetFileName(fileName)));
                    deleteFromDisk = false;
                }
                storage.Remove(imageData.Id, deleteFromDisk);
            }

            // Handing the viewer its own list again, then rebuilding the tray and the count,
            // brings all three up to date after the removals.
            photoThumbViewer1.ImageList = photoThumbViewer1.ImageList;
            photoThumbViewer1_SelectionChangedEvent(this, null);
            storage_ImageCollectionLoadedEvent(this, EventArgs.Empty);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedImages();
        }

        private void rcMenuCopy_Click(object sender, EventArgs e)
        {
            CopySelectedImages();
        }

        /// <summary>
        /// Puts the selected images' files on the clipboard, as the file manager's copy does.
        /// </summary>
        private void CopySelectedImages()
        {
            // The paths go on the clipboard as a file drop list, so a paste in a file manager
            // copies the files themselves. With nothing selected, the clipboard is left as it was.
            StringCollection files = new StringCollection();
            foreach (IImageData imageData in SelectedImagesData)
            {
                files.Add(imageData.FileName);
            }
            if (files.Count > 0)
            {
                Clipboard.SetFileDropList(files);
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Walks the view's current list, so only the images shown, after any filter, are
            // selected.
            foreach (IImageData imageData in photoThumbViewer1.ImageList)
            {
                photoThumbViewer1.SelectImage(imageData.Id, true);
            }
        }

        private void invertSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection is copied first, as the loop changes it. Each shown image is then set
            // to the opposite of its state in the copy.
            List<int> selectedImages = new List<int>(photoThumbViewer1.SelectedImages);
            foreach (IImageData imageData in photoThumbViewer1.ImageList)
            {
                photoThumbViewer1.SelectImage(imageData.Id, !selectedImages.Contains(imageData.Id));
            }
        }

        private void moveToFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            // The folder dialog opens only when something is selected.
            if (images.Count > 0 && folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                MoveImages(images, folderBrowserDialog1.SelectedPath);
            }
        }

        /// <summary>
        /// Moves the images' files to the folder and keeps their new names in the catalogue. A
        /// file of the same name in the folder is not overwritten: the user is told, and that
        /// image stays where it is.
        /// </summary>
        internal void MoveImages(List<IImageData> images, string folder)
        {
            foreach (IImageData imageData in images)
            {
                // The file keeps its name in the new folder: moving a.jpg into photos/new gives
                // photos/new/a.jpg.
                string fileName = Path.Combine(folder, Path.GetFileName(imageData.FileName));
                try
                {
                    // File.Move throws IOException when the target file already exists, which is
                    // why a file of the same name is not overwritten.
                    File.Move(imageData.FileName, fileName);
                }
                catch (IOException ex)
                {
                    ApplicationAlert.Show(fileName + Environment.NewLine + ex.Message, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                // The catalogue's file name changes only after the move succeeds, so it keeps
                // pointing at the file.
                imageData.FileName = fileName;
                imageData.Update(false, false);
            }
        }

        private void OpenContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count > 0)
            {
                // Opens the folder of the first selected image only. The path is quoted so that
                // spaces keep it one argument to the opener.
                Process.Start(HOST_OPENER, "\"" + Path.GetDirectoryName(images[0].FileName) + "\"");
            }
        }

        private void EditImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (IImageData imageData in SelectedImagesData)
            {
                // Starts one opener process for each selected image, each file path quoted.
                Process.Start(HOST_OPENER, "\"" + imageData.FileName + "\"");
            }
        }

        /// <summary>
        /// Encrypts the selected images with the password the user gives; they stay locked until
        /// unlocked with it.
        /// </summary>
        private void EncryptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count == 0)
            {
                return;
            }

            // AskPassword gives null on Cancel and an empty string for an empty box; both stop
            // here.
            string key = AskPassword(EncryptToolStripMenuItem);
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            foreach (IImageData imageData in images)
            {
                // Images already encrypted are skipped, so none is encrypted twice.
                if (imageData.Encrypted == false)
                {
                    EncryptedFormatProvider.Encrypt(imageData, key);
                    imageData.Update(false, true);
                }
            }
        }

        private void UnLockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UnLockImages(SelectedImagesData, UnLockToolStripMenuItem);
        }

        /// <summary>
        /// Asks the password of the locked images among these and shows the ones it opens.
        /// </summary>
        private void UnLockImages(List<IImageData> images, ToolStripItem item)
        {
            List<IImageData> lockedImages = new List<IImageData>();
            foreach (IImageData imageData in images)
            {
                // Only images that are encrypted and whose key the provider does not yet hold are
                // asked about. With none, no password dialog opens.
                if (imageData.Encrypted && EncryptedFormatProvider.IsCached(imageData.FileName) == false)
                {
                    lockedImages.Add(imageData);
                }
            }
            if (lockedImages.Count == 0)
            {
                return;
            }

            string key = AskPassword(item);
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            foreach (IImageData imageData in lockedImages)
            {
                // The one password is tried on each locked image; those it does not fit stay
                // locked, with no message.
                if (EncryptedFormatProvider.ValidateKey(imageData.FileName, key))
                {
                    EncryptedFormatProvider.AddKey(key);
                    imageData.Update(false, true);
                }
            }
        }

        /// <summary>
        /// Puts back the original files of the selected encrypted images, asking the password of
        /// the locked ones first.
        /// </summary>
        private void DecryptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            // Unlocks first, so images opened by the password just given are decrypted in the same
            // pass. Those still not cached stay encrypted.
            UnLockImages(images, DecryptToolStripMenuItem);
            foreach (IImageData imageData in images)
            {
                if (imageData.Encrypted && EncryptedFormatProvider.IsCached(imageData.FileName))
                {
                    EncryptedFormatProvider.Decrypt(imageData);
                    imageData.Update(false, true);
                }
            }
        }

        /// <summary>
        /// Forgets the passwords given so far, so the encrypted images are locked again.
        /// </summary>
        private void ClearCachedPasswordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EncryptedFormatProvider.ClearKeys();
            // Covers every catalogued image, not just those the filter shows, so hidden ones are
            // refreshed too. The values are copied into a list before the loop.
            foreach (IImageData imageData in new List<IImageData>(Singleton<Storage>.Instance.UnFiltered.Values))
            {
                if (imageData.Encrypted)
                {
                    imageData.Update(false, true);
                }
            }
        }

        #region Dialogs

        private string AskPassword(ToolStripItem item)
        {
            TextBox passwordTextBox = new TextBox();
            // The text is masked with the system password character.
            passwordTextBox.UseSystemPasswordChar = true;
            if (ShowImageDataDialog(item, passwordTextBox) != DialogResult.OK)
            {
                return null;
            }
            return passwordTextBox.Text;
        }

        private DialogResult ShowImageDataDialog(ToolStripItem item, params Control[] controls)
        {
            // The menu item's text becomes the title without its access-key ampersand and trailing
            // dots, so "&Encrypt..." gives "Encrypt".
            return ShowImageDataDialog(item.Text.Replace("&", string.Empty).TrimEnd('.'), controls);
        }

        /// <summary>
        /// A plain dialog with the controls one under the other above OK and Cancel.
        /// </summary>
        private DialogResult ShowImageDataDialog(string title, params Control[] controls)
        {
            using (FormTemplate form = new FormTemplate())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.Padding = new Padding(8);

                // The height starts at the padding top and bottom, 16 here, plus 40 more. For the
                // comment dialog that is 56 plus the text box's height. The width is fixed at 360.
                int height = form.Padding.Vertical + 40;
                // Docked controls stack from the last added, so they are added bottom up.
                for (int i = controls.Length - 1; i >= 0; i--)
                {
                    controls[i].Dock = DockStyle.Top;
                    form.Controls.Add(controls[i]);
                    height += controls[i].Height;
                }
                form.ClientSize = new Size(360, height);
                // Shown modally over this window; the using block disposes the form when the call
                // returns.
                return form.ShowDialog(this);
            }
        }

        private static Label CreateLabel(string text)
        {
            Label label = new Label();
            // Drops the access-key ampersand from menu texts that are reused as labels. The 20
            // pixels fit one line.
            label.Text = text.Replace("&", string.Empty);
            label.Height = 20;
            return label;
        }

        /// <summary>
        /// A date and time picker starting at the date, or at now for a date it can't show.
        /// </summary>
        private static DateTimePicker CreateDatePicker(DateTime date)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            // Shows the culture's short date followed by its long time, so the time of day can be
            // set along with the date.
            picker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            // A value below DateTimePicker.MinimumDateTime cannot be set on the picker, so such a
            // date, such as DateTime.MinValue, starts at now instead. Pressing OK then stores now
            // for every selected image.
            picker.Value = (date < DateTimePicker.MinimumDateTime) ? DateTime.Now : date;
            return picker;
        }

        #endregion
        #endregion

        #region Tags and categories
        /// <summary>
        /// Key under which the assign-checked-tags operation is registered with the keyboard
        /// mappings and unregistered when the window is disposed; both calls must use this same
        /// value.
        /// </summary>
        private const string ASSIGNTAGSOPERATIONID = @"{A03BFD6F-869F-4719-B225-7F6BF30CB5F1}";

        /// <summary>
        /// The colours categories are drawn in, by ColorIndex; a catalogue gets one category of
        /// each, named after it.
        /// </summary>
        private static readonly Color[] ms_categoryColors = new Color[] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Purple };

        /// <summary>
        /// Filled by LoadCategories with one 16 by 16 square per colour, in the order of
        /// ms_categoryColors, so an image's index equals its colour index.
        /// </summary>
        private ImageList m_categoryColorsImageList = new ImageList();
        /// <summary>
        /// The tag-tree node under the mouse when the tree's menu opened, or null. The menu's
        /// handlers act on it, and DeleteTag clears it because the tree is rebuilt.
        /// </summary>
        private TreeNode m_tagTreeContextNode;
        /// <summary>
        /// Tags shown in the palette, each wrapped as image data carrying the tag's id so the
        /// thumbnail viewer can show it. No id appears twice.
        /// </summary>
        private List<IImageData> m_tagsPalette = new List<IImageData>();
        /// <summary>
        /// True when the last mouse down was in the palette and false when it was in the main view.
        /// It tells the drag handlers whether a dragged int[] holds tag ids or image ids.
        /// </summary>
        private bool m_draggingPaletteTags;

        #region Start up
        /// <summary>
        /// Wires the tag tree, its menus, the tags palette and the categories menu, and registers
        /// the shortcut that assigns the checked tags.
        /// </summary>
        private void InitTagsAndCategories()
        {
            KeyboardMappings keyboardMappings = ApplicationSettings.Default.KeyboardMappings;
            // The delegate is invoked through ProcessCmdKey when the mapped shortcut is pressed.
            keyboardMappings.RegisterKeyBoardEvent(ASSIGNTAGSOPERATIONID, new KeyboardShortcutOperationDelegate(AssignCheckedTagsToSelectedImages));
            // Unregistered on dispose, as the mappings belong to the settings, which outlive this
            // window.
            Disposed += delegate { keyboardMappings.UnregisterKeyBoardEvent(ASSIGNTAGSOPERATIONID); };

            TagTreeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(TagTreeContextMenu_Opening);
            assignToSelectedImagesToolStripMenuItem.Click += delegate { AssignCheckedTagsToSelectedImages(); };
            // The dialog caption is the menu text set when the menu opened, without its ampersand.
            // With no node under the mouse, the parent is null and the new tag goes at the top.
            cmAddTag.Click += delegate { AddTag((m_tagTreeContextNode == null) ? null : (IImageTag)m_tagTreeContextNode.Tag, cmAddTag.Text.Replace("&", "")); };
            // Remove and edit are enabled only over a node, so m_tagTreeContextNode is set
            // whenever these run.
            cmRemoveTag.Click += delegate { RemoveTag((IImageTag)m_tagTreeContextNode.Tag); };
            cmProperties.Click += delegate { RenameTag((IImageTag)m_tagTreeContextNode.Tag); };
            // Alphabetical by node text, using the current culture's comparison.
            sortAlphaToolStripMenuItem.Click += delegate { SortSubTags(delegate(TreeNode x, TreeNode y) { return string.Compare(x.Text, y.Text); }); };
            SortByTagDatetoolStripMenuItem.Click += delegate { SortSubTags(new TagTreeDateSorter(m_tagTreeContextNode).Compare); };
            addTagToolStripMenuItem.Click += new EventHandler(addTagToolStripMenuItem_Click);
            createTagToolStripMenuItem.Click += new EventHandler(createTagToolStripMenuItem_Click);
            imageContextMenu.Opening += new System.ComponentModel.CancelEventHandler(imageContextMenu_Opening);
            removeTagToolStripMenuItem.Click += delegate { RemoveTagsFromSelectedImages(tagsPaletteThumbnailViewer.SelectedImages); };

            // DragEnter and DragOver share a handler, so the effect is right from the first moment
            // of the drag.
            myPhotoIndexImageTagTreeView1.DragEnter += new DragEventHandler(myPhotoIndexImageTagTreeView1_DragOver);
            myPhotoIndexImageTagTreeView1.DragOver += new DragEventHandler(myPhotoIndexImageTagTreeView1_DragOver);
            myPhotoIndexImageTagTreeView1.DragDrop += new DragEventHandler(myPhotoIndexImageTagTreeView1_DragDrop);
            photoThumbViewer1.AllowDrop = true;
            photoThumbViewer1.DragEnter += new DragEventHandler(ImageDragOver);
            photoThumbViewer1.DragOver += new DragEventHandler(ImageDragOver);
            photoThumbViewer1.DragDrop += new DragEventHandler(photoThumbViewer1_DragDrop);
            // The viewer that got the mouse down decides what an int[] drag carries; see
            // ImageDragOver.
            photoThumbViewer1.MouseDown += delegate { m_draggingPaletteTags = false; };
            tagsPaletteThumbnailViewer.MouseDown += delegate { m_draggingPaletteTags = true; };
            myPhotoIndexPanel1.ToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(myPhotoIndexPanel1_ToolStrip_ItemClicked);

            photoThumbViewer1.ThumbnailMouseDownEvent += new EventHandler<ThumbnailMouseEventArgs>(photoThumbViewer1_ThumbnailMouseDownEvent);
            editCategoriesToolStripMenuItem.Click += new EventHandler(editCategoriesToolStripMenuItem_Click);
            LoadCategories();
        }

        /// <summary>
        /// The shortcuts of the settings run before the focused control sees the keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // A handled shortcut returns true, so the key goes no further, not even to the focused
            // control.
            if (ApplicationSettings.Default.KeyboardMappings.HandleShortcut(keyData) == true)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Show the images of tags
        /// <summary>
        /// A click on a tag shows the images that carry it; with tags checked, the images that
        /// carry every checked tag.
        /// </summary>
        private void myPhotoIndexImageTagTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right clicks are left to the context menu.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Checked tags take precedence over the clicked one. With A and B checked, a click on
            // C filters by A and B; with none checked, by C alone. Either way, the tags go into
            // the palette.
            List<int> tagIds = CheckedTagIds();
            if (tagIds.Count == 0)
            {
                tagIds.Add(((IImageTag)e.Node.Tag).Id);
            }
            AddToTagsPalette(tagIds);
            FilterImagesByTags(new TagsQueryParameter(tagIds.ToArray()));
        }

        private void ShowUnTaggedImages()
        {
            FilterImagesByTags(new UnTaggedQueryParameter());
        }

        /// <summary>
        /// The main view shows the catalogue's images that meet the parameter.
        /// </summary>
        private void FilterImagesByTags(QueryParameter queryParameter)
        {
            Storage storage = Singleton<Storage>.Instance;
            // After Sync or another list has been shown, the view is put back on Storage before
            // filtering, so it shows the filter's result.
            if (photoThumbViewer1.ImageList != storage)
            {
                photoThumbViewer1.ImageList = storage;
            }
            storage.Filter(new QueryParameter[] { queryParameter });
        }

        private List<int> CheckedTagIds()
        {
            List<int> tagIds = new List<int>();
            foreach (TreeNode node in myPhotoIndexImageTagTreeView1.GetCheckedNodes())
            {
                tagIds.Add(((IImageTag)node.Tag).Id);
            }
            return tagIds;
        }
        #endregion

        #region Add, rename and remove tags
        private void AddNewTag()
        {
            // Adds at the top level, with the add-new-tag caption.
            AddTag(null, MyPhotoIndex.Resources.Resources.TagTree_AddNewTag);
        }

        /// <summary>
        /// The menu says what adding a tag does here: under the tag the mouse is on, or at the top.
        /// </summary>
        void TagTreeContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The node is taken from under the cursor, not from the tree's selection, so a right
            // click on any tag targets that tag.
            m_tagTreeContextNode = myPhotoIndexImageTagTreeView1.GetNodeAt(myPhotoIndexImageTagTreeView1.PointToClient(Cursor.Position));
            bool onTag = (m_tagTreeContextNode != null);
            // Over a node named Trips, for example, the item reads as the new-tag text followed by
            // Trips.
            cmAddTag.Text = onTag ? MyPhotoIndex.Resources.Resources.TagTree_NewTag + " " + m_tagTreeContextNode.Text : MyPhotoIndex.Resources.Resources.TagTree_AddNewTag;
            cmRemoveTag.Text = MyPhotoIndex.Resources.Resources.TagTree_RemoveTag;
            cmProperties.Text = MyPhotoIndex.Resources.Resources.TagTree_EditTag;
            cmRemoveTag.Enabled = onTag;
            cmProperties.Enabled = onTag;
            sortAlphaToolStripMenuItem.Enabled = onTag;
            SortByTagDatetoolStripMenuItem.Enabled = onTag;
        }

        /// <summary>
        /// Asks for a name and adds a tag of that name under parent (at the top for null).
        /// </summary>
        private void AddTag(IImageTag parent, string caption)
        {
            // Nothing is made on Cancel.
            using (TagNameForm form = new TagNameForm(caption, string.Empty))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    CreateTag(parent, form.TagName);
                }
            }
        }

        internal IImageTag CreateTag(IImageTag parent, string name)
        {
            // The collection makes the tag and the tree is rebuilt from it. The parent's node,
            // found anywhere in the tree by its id as the node key, is then expanded so the new
            // tag is in sight.
            IImageTag tag = Singleton<ImageTagCollection>.Instance.Create(parent, name);
            ReloadTagTree();
            if (parent != null)
            {
                myPhotoIndexImageTagTreeView1.Nodes.Find(parent.Id.ToString(), true)[0].Expand();
            }
            return tag;
        }

        private void RenameTag(IImageTag tag)
        {
            using (TagNameForm form = new TagNameForm(MyPhotoIndex.Resources.Resources.TagTree_EditTag, tag.Name))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    SetTagName(tag, form.TagName);
                }
            }
        }

        internal void SetTagName(IImageTag tag, string name)
        {
            // The name is saved through the collection before the tree is rebuilt from it.
            tag.Name = name;
            Singleton<ImageTagCollection>.Instance.SaveTag(tag);
            ReloadTagTree();
        }

        /// <summary>
        /// Removes the tag with the tags under it, from the catalogue and from its images, once
        /// the user agrees.
        /// </summary>
        internal void RemoveTag(IImageTag tag)
        {
            // Only a Yes deletes; DeleteTag itself asks nothing.
            if (ApplicationAlert.Show(string.Format(MyPhotoIndex.Resources.Resources.DeleteTagAlert, tag.Name), MyPhotoIndex.Resources.Resources.DeleteTagAlertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            DeleteTag(tag);
        }

        internal void DeleteTag(IImageTag tag)
        {
            Singleton<ImageTagCollection>.Instance.RemoveTag(tag);
            // Palette entries whose tag the collection no longer knows are dropped. This takes out
            // the removed tag and any sub tags removed with it.
            m_tagsPalette.RemoveAll(delegate(IImageData paletteTag) { return Singleton<ImageTagCollection>.Instance.GetTag(paletteTag.Id) == null; });
            ShowTagsPalette();
            // Its node is gone once the tree is rebuilt.
            m_tagTreeContextNode = null;
            ReloadTagTree();
            // Repaints the main view after the removal.
            photoThumbViewer1.Invalidate();
        }

        /// <summary>
        /// Makes the tag the last child of newParent; a tag does not go under itself or a tag
        /// under it.
        /// </summary>
        internal void MoveTag(IImageTag tag, IImageTag newParent)
        {
            // Walks up from newParent. Moving Trips under Trips/Italy meets Trips on the way up,
            // so the method returns with nothing changed.
            for (IImageTag parent = newParent; parent != null; parent = parent.Parent)
            {
                if (parent == tag)
                {
                    return;
                }
            }

            List<IImageTag> tags = Singleton<ImageTagCollection>.Instance.Tags;
            ((tag.Parent == null) ? tags : tag.Parent.ChildTags).Remove(tag);
            // The offset is the new parent's child count before the add, so with three children
            // the tag gets 3 and comes last.
            tag.Offset = newParent.ChildTags.Count;
            newParent.ChildTags.Add(tag);
            tag.Parent = newParent;
            tag.IsRoot = false;
            // Only the moved tag is saved, with its new parent and offset.
            Singleton<ImageTagCollection>.Instance.SaveTag(tag);
            ReloadTagTree();
            // Found by id anywhere in the tree and expanded so the moved tag shows.
            myPhotoIndexImageTagTreeView1.Nodes.Find(newParent.Id.ToString(), true)[0].Expand();
        }

        /// <summary>
        /// Orders the sub tags of the tag the menu was opened on, those alike in the order keeping
        /// theirs. Their offsets keep the new order, as the tree sorts by them.
        /// </summary>
        private void SortSubTags(Comparison<TreeNode> comparison)
        {
            // Collected first, as ReloadTagTree below replaces the tree's nodes.
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in m_tagTreeContextNode.Nodes)
            {
                nodes.Add(node);
            }
            // List.Sort is not stable, so ties fall back to the current node index to keep their
            // order.
            nodes.Sort(delegate(TreeNode x, TreeNode y)
            {
                int result = comparison(x, y);
                return (result == 0) ? x.Index.CompareTo(y.Index) : result;
            });

            IImageTag parent = (IImageTag)m_tagTreeContextNode.Tag;
            // The children list is rebuilt in the new order, and each tag is saved with its
            // position as its offset: 0, 1, 2 and so on.
            parent.ChildTags.Clear();
            foreach (TreeNode node in nodes)
            {
                IImageTag tag = (IImageTag)node.Tag;
                tag.Offset = parent.ChildTags.Count;
                parent.ChildTags.Add(tag);
                Singleton<ImageTagCollection>.Instance.SaveTag(tag);
            }
            ReloadTagTree();
        }

        /// <summary>
        /// Builds the tree again from the tags, keeping which tags are checked and expanded.
        /// </summary>
        private void ReloadTagTree()
        {
            // Nodes are remembered by Name, the tag id as text, since Load makes new nodes. A tag
            // removed in the meantime simply finds no node.
            List<string> checkedTags = new List<string>();
            List<string> expandedTags = new List<string>();
            foreach (TreeNode node in AllTagNodes(myPhotoIndexImageTagTreeView1.Nodes))
            {
                if (node.Checked)
                {
                    checkedTags.Add(node.Name);
                }
                if (node.IsExpanded)
                {
                    expandedTags.Add(node.Name);
                }
            }

            myPhotoIndexImageTagTreeView1.Load(Singleton<ImageTagCollection>.Instance);
            foreach (TreeNode node in AllTagNodes(myPhotoIndexImageTagTreeView1.Nodes))
            {
                node.Checked = checkedTags.Contains(node.Name);
                if (expandedTags.Contains(node.Name))
                {
                    node.Expand();
                }
            }
            // Node heights are worked out again once the checks and expansions are back.
            myPhotoIndexImageTagTreeView1.UpdateTreeNodesHeight();
        }

        private static List<TreeNode> AllTagNodes(TreeNodeCollection nodes)
        {
            // Pre-order: each node is followed by all the nodes below it, at any depth.
            List<TreeNode> allNodes = new List<TreeNode>();
            foreach (TreeNode node in nodes)
            {
                allNodes.Add(node);
                allNodes.AddRange(AllTagNodes(node.Nodes));
            }
            return allNodes;
        }
        #endregion

        #region Tag images
        internal void AssignCheckedTagsToSelectedImages()
        {
            // The keyboard shortcut and the tag-tree menu both end here; with no tag checked,
            // nothing changes.
            AddTagsToImages(CheckedTagIds(), photoThumbViewer1.SelectedImages);
        }

        /// <summary>
        /// Gives the images the tags and keeps them, and puts the tags in the tags palette.
        /// </summary>
        private void AddTagsToImages(IList<int> tagIds, IEnumerable<int> imageIds)
        {
            // With no tags, no image is touched and the palette is left as it is.
            if (tagIds.Count == 0)
            {
                return;
            }

            // The tags are copied to an array once, and the image ids into a list, before any
            // image changes.
            int[] tags = new List<int>(tagIds).ToArray();
            foreach (int imageId in new List<int>(imageIds))
            {
                IImageData imageData = Singleton<Storage>.Instance[imageId];
                imageData.AddTags(tags);
                imageData.Update(false, false);
            }
            // The tags just given go into the palette, so they can be dragged onto more images.
            AddToTagsPalette(tags);
        }

        /// <summary>
        /// Gives the selected images the top-level tag of the name the user gives.
        /// </summary>
        private void addTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (TagNameForm form = new TagNameForm(MyPhotoIndex.Resources.Resources.TagTree_AddNewTag, string.Empty))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Tags the main view's selection; TagImages finds the tag or makes it.
                    TagImages(form.TagName, photoThumbViewer1.SelectedImages);
                }
            }
        }

        /// <summary>
        /// Gives the images of the folder selected in the folder view the top-level tag named
        /// after the folder.
        /// </summary>
        private void createTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                return;
            }

            // A node's Name is the folder path set in LoadFolders. Matching runs over the
            // unfiltered collection, so images hidden by a filter get the tag too.
            FolderQueryParameter folder = new FolderQueryParameter(treeView1.SelectedNode.Name);
            List<int> imageIds = new List<int>();
            foreach (IImageData imageData in Singleton<Storage>.Instance.UnFiltered.Values)
            {
                if (folder.IsMatch(imageData))
                {
                    imageIds.Add(imageData.Id);
                }
            }
            // The tag is named after the folder's last part: photos/Trip/ gives Trip. The trailing
            // separator is trimmed first, or GetFileName would return an empty string.
            TagImages(Path.GetFileName(folder.Folder.TrimEnd(Path.DirectorySeparatorChar)), imageIds);
        }

        /// <summary>
        /// Gives the images the top-level tag of the name, made when there is none.
        /// </summary>
        internal void TagImages(string tagName, IEnumerable<int> imageIds)
        {
            // The tree is reloaded after the assistant runs, so a newly made tag shows before the
            // images get it.
            IImageTag tag = new TaggingAssistant(tagName).Tag;
            ReloadTagTree();
            AddTagsToImages(new int[] { tag.Id }, imageIds);
        }

        internal void RemoveTagsFromSelectedImages(IEnumerable<int> tagIds)
        {
            // Each selected image loses every id given and is updated once.
            foreach (int imageId in new List<int>(photoThumbViewer1.SelectedImages))
            {
                IImageData imageData = Singleton<Storage>.Instance[imageId];
                foreach (int tagId in tagIds)
                {
                    imageData.RemoveTag(tagId);
                }
                imageData.Update(false, false);
            }
        }

        /// <summary>
        /// Remove Tag lists the tags of the selected images; choosing one takes it off them.
        /// </summary>
        void imageContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The union of the selected images' tags, each id once, in the order first met.
            List<int> tagIds = new List<int>();
            foreach (int imageId in photoThumbViewer1.SelectedImages)
            {
                foreach (int tagId in Singleton<Storage>.Instance[imageId].Tags)
                {
                    if (!tagIds.Contains(tagId))
                    {
                        tagIds.Add(tagId);
                    }
                }
            }

            // Rebuilt each time the menu opens, so the list follows the selection.
            rcMenuRemoveTag.DropDownItems.Clear();
            foreach (int tagId in tagIds)
            {
                IImageTag tag = Singleton<ImageTagCollection>.Instance.GetTag(tagId);
                // Ids the collection no longer knows get no item.
                if (tag != null)
                {
                    ToolStripItem item = rcMenuRemoveTag.DropDownItems.Add(tag.Path);
                    // The item's Tag keeps the id, so the shared click handler knows which tag to
                    // remove.
                    item.Tag = tagId;
                    item.Click += delegate(object itemSender, EventArgs itemArgs) { RemoveTagsFromSelectedImages(new int[] { (int)((ToolStripItem)itemSender).Tag }); };
                }
            }
            // With no tags, the submenu is disabled rather than left empty.
            rcMenuRemoveTag.Enabled = (rcMenuRemoveTag.DropDownItems.Count > 0);
        }

        /// <summary>
        /// Images and palette tags are dragged as an int[] of their ids: the images go to the tag
        /// tree, the palette tags to the images.
        /// </summary>
        void ImageDragOver(object sender, DragEventArgs e)
        {
            // A palette drag over the main view gives true == true, so Copy. An image drag there
            // gives true == false, so None. Over the tag tree, an image drag gives false == false,
            // so Copy, and a palette drag gives None.
            bool dropHere = e.Data.GetDataPresent(typeof(int[])) && ((sender == photoThumbViewer1) == m_draggingPaletteTags);
            e.Effect = dropHere ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Tags are dragged in the tree to move them under another tag.
        /// </summary>
        void myPhotoIndexImageTagTreeView1_DragOver(object sender, DragEventArgs e)
        {
            ImageDragOver(sender, e);
            // A dragged tree node overrides the image result with Move, so tags can be moved
            // within the tree.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Images dropped on a tag get the tag; palette tags dropped on a tag are not images. A
        /// tag dropped on another moves under it once the user agrees.
        /// </summary>
        void myPhotoIndexImageTagTreeView1_DragDrop(object sender, DragEventArgs e)
        {
            // e.X and e.Y are screen coordinates, hence PointToClient. A drop beside the nodes
            // does nothing.
            TreeNode node = myPhotoIndexImageTagTreeView1.GetNodeAt(myPhotoIndexImageTagTreeView1.PointToClient(new Point(e.X, e.Y)));
            if (node == null)
            {
                return;
            }

            // A dragged tree node is handled before any int[] the data might hold.
            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (draggedNode != null)
            {
                IImageTag tag = (IImageTag)draggedNode.Tag;
                if (ApplicationAlert.Show(string.Format(MyPhotoIndex.Resources.Resources.TagChangedParent, tag.Name, node.Text), MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    MoveTag(tag, (IImageTag)node.Tag);
                }
            }
            else if (!m_draggingPaletteTags && e.Data.GetDataPresent(typeof(int[])))
            {
                // Dragged images, not palette tags, all get the tag of the node they were dropped
                // on.
                AddTagsToImages(new int[] { ((IImageTag)node.Tag).Id }, (int[])e.Data.GetData(typeof(int[])));
            }
        }

        /// <summary>
        /// Palette tags dropped on an image go to it, or to all the selected images when it is
        /// one of them.
        /// </summary>
        void photoThumbViewer1_DragDrop(object sender, DragEventArgs e)
        {
            // Only palette tags dropped here do anything.
            if (!m_draggingPaletteTags || !e.Data.GetDataPresent(typeof(int[])))
            {
                return;
            }

            Point point = photoThumbViewer1.PointToClient(new Point(e.X, e.Y));
            foreach (IImageData imageData in photoThumbViewer1.ImageList)
            {
                // Finds the thumbnail under the drop point by its drawing rectangle. A drop
                // between thumbnails tags nothing.
                if (photoThumbViewer1.GetImageDrawingRect(imageData.Id).Contains(point))
                {
                    // With images 3, 5 and 9 selected, a drop on 5 tags all three, while a drop on
                    // 7 tags 7 alone.
                    IEnumerable<int> imageIds = photoThumbViewer1.SelectedImages.Contains(imageData.Id) ? (IEnumerable<int>)photoThumbViewer1.SelectedImages : new int[] { imageData.Id };
                    AddTagsToImages((int[])e.Data.GetData(typeof(int[])), imageIds);
                    return;
                }
            }
        }
        #endregion

        #region Tags palette
        private void AddToTagsPalette(IEnumerable<int> tagIds)
        {
            foreach (int tagId in tagIds)
            {
                // Unknown ids and tags already in the palette are skipped, so repeated clicks add
                // no duplicates.
                IImageTag tag = Singleton<ImageTagCollection>.Instance.GetTag(tagId);
                if (tag != null && !m_tagsPalette.Exists(delegate(IImageData paletteTag) { return paletteTag.Id == tagId; }))
                {
                    m_tagsPalette.Add(new TagsImageData(tag));
                }
            }
            ShowTagsPalette();
        }

        /// <summary>
        /// An empty palette shows nothing, not the empty catalogue's message.
        /// </summary>
        private void ShowTagsPalette()
        {
            // A new collection is made from the list each time it changes.
            tagsPaletteThumbnailViewer.ImageList = (m_tagsPalette.Count == 0) ? null : new SelectedImagesCollection(m_tagsPalette);
        }

        void myPhotoIndexPanel1_ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == clearTagsPaletteToolStripButton)
            {
                // Only the palette is cleared; the images keep their tags.
                m_tagsPalette.Clear();
                ShowTagsPalette();
            }
        }
        #endregion

        #region Categories
        /// <summary>
        /// Gives each colour a category where the catalogue has none in it, and tells the
        /// thumbnails the colour of each category.
        /// </summary>
        private void LoadCategories()
        {
            ImageCategoryCollection categories = Singleton<ImageCategoryCollection>.Instance;
            List<int> colorIndexes = new List<int>();
            // The colour indexes already in use, so only the missing colours get a new category
            // below.
            foreach (IImageCategory category in categories)
            {
                colorIndexes.Add(category.ColorIndex);
            }

            m_categoryColorsImageList.Images.Clear();
            for (int colorIndex = 0; colorIndex < ms_categoryColors.Length; colorIndex++)
            {
                // A square is made for every colour, whether or not its category exists, keeping
                // the image index equal to the colour index.
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(ms_categoryColors[colorIndex]);
                }
                m_categoryColorsImageList.Images.Add(bitmap);

                if (!colorIndexes.Contains(colorIndex))
                {
                    // A missing colour gets a category named after it: colour index 2 gives one
                    // named Yellow.
                    categories.Save(new ImageCategory(colorIndex, ms_categoryColors[colorIndex].Name, colorIndex));
                }
            }

            foreach (MyPhotoIndexThumbnailViewer viewer in new MyPhotoIndexThumbnailViewer[] { photoThumbViewer1, SelectedThumbnailViewer })
            {
                // Cleared first, so a category no longer present loses its colour. The main view
                // and the tray get the same map.
                viewer.CategoryRenderer.CategoryColors.Clear();
                foreach (ImageCategory category in categories)
                {
                    // Colour indexes past the array wrap around: 7 % 6 = 1, which is Orange.
                    viewer.CategoryRenderer.CategoryColors[category.Id] = ms_categoryColors[category.ColorIndex % ms_categoryColors.Length];
                }
            }
        }

        /// <summary>
        /// A click on an image's categories box opens the categories menu.
        /// </summary>
        void photoThumbViewer1_ThumbnailMouseDownEvent(object sender, ThumbnailMouseEventArgs e)
        {
            // Only a left click on the categories box opens the menu; other clicks are left to the
            // event's other handler.
            if (e.MouseButton == MouseButtons.Left && e.ThumbnailIcon == ThumbnailIcon.Categories)
            {
                BuildCategoriesMenu();
                categoriesContextMenuStrip.Show(photoThumbViewer1, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// One item for each category, above the separator, checked when every selected image is
        /// in it; choosing it puts the selected images in it or takes them out.
        /// </summary>
        private void BuildCategoriesMenu()
        {
            // Removes the items built last time, that is, everything before the separator. The
            // separator and the items after it stay.
            while (categoriesContextMenuStrip.Items[0] != toolStripSeparator1)
            {
                categoriesContextMenuStrip.Items.RemoveAt(0);
            }

            int index = 0;
            foreach (ImageCategory category in Singleton<ImageCategoryCollection>.Instance)
            {
                // Starts true only when there is a selection, and is ANDed over it. With three
                // images selected and two in the category, the item is unchecked and a click adds
                // all three; with all three in, a click takes them all out.
                bool inCategory = (photoThumbViewer1.SelectedImages.Count > 0);
                foreach (int imageId in photoThumbViewer1.SelectedImages)
                {
                    inCategory &= Singleton<Storage>.Instance[imageId].CategoryExists(category.Id);
                }

                // The icon comes from the colours image list, by the same wrapped colour index.
                ToolStripMenuItem item = new ToolStripMenuItem(category.Description, m_categoryColorsImageList.Images[category.ColorIndex % ms_categoryColors.Length]);
                item.Checked = inCategory;
                item.Tag = category.Id;
                item.Click += delegate(object itemSender, EventArgs itemArgs)
                {
                    ToolStripMenuItem clickedItem = (ToolStripMenuItem)itemSender;
                    SetSelectedImagesCategory((int)clickedItem.Tag, !clickedItem.Checked);
                };
                // Inserted in order above the separator, with index counting up from 0.
                categoriesContextMenuStrip.Items.Insert(index++, item);
            }
        }

        internal void SetSelectedImagesCategory(int categoryId, bool inCategory)
        {
            // Works on a copy of the selection, updating each image after its change.
            foreach (int imageId in new List<int>(photoThumbViewer1.SelectedImages))
            {
                IImageData imageData = Singleton<Storage>.Instance[imageId];
                if (inCategory)
                {
                    imageData.AddCategories(new int[] { categoryId });
                }
                else
                {
                    imageData.RemoveCategory(categoryId);
                }
                imageData.Update(false, false);
            }
        }

        void editCategoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets the same colour squares and the category collection to edit.
            using (EditImageCategoriesForm form = new EditImageCategoriesForm(m_categoryColorsImageList, Singleton<ImageCategoryCollection>.Instance))
            {
                form.ShowDialog(this);
            }
        }
        #endregion
        #endregion

        #region Filters, search, sort, the folder view and opening another catalogue
        /// <summary>
        /// Offers the sort keys, the first (date taken, newest first) being the catalogue's own
        /// order, and wires the drop-down items, whose clicks the tool strip does not report.
        /// </summary>
        private void InitFilters()
        {
            // These items are not used by index: SortImages compares the selected text against
            // these same resource strings.
            SortToolStripComboBox.Items.AddRange(new object[] {
                MyPhotoIndex.Resources.Resources.DateTakenFilterString,
                MyPhotoIndex.Resources.Resources.FileNameSortString,
                MyPhotoIndex.Resources.Resources.ImportOrderFilterString,
                MyPhotoIndex.Resources.Resources.RatingFilterString,
                MyPhotoIndex.Resources.Resources.CategorySortString });
            // Set before the handler is wired, so the first selection does not sort.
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
                // Splits on spaces and drops empty parts, so red and car separated by two spaces
                // give the words red and car.
                string[] words = toolStripSearchBox.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The search words go to Storage as a single parameter.
                Singleton<Storage>.Instance.Filter(new QueryParameter[] { new SearchQueryParameter(words) });
            }
        }

        void SortToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current direction is kept; only the key changes.
            SortImages(sortOrderToolStripButton.Checked);
        }

        /// <summary>
        /// Orders the images by the key chosen in the sort box; images alike in it keep the
        /// import order.
        /// </summary>
        private void SortImages(bool ascending)
        {
            // Matched by text against the resource strings. Any other text, including the
            // date-taken entry, sorts by DateTaken.
            string sortKey = (string)SortToolStripComboBox.SelectedItem;
            Comparison<IImageData> compareKeys;
            if (sortKey == MyPhotoIndex.Resources.Resources.FileNameSortString)
            {
                compareKeys = delegate(IImageData x, IImageData y) { return string.Compare(Path.GetFileName(x.FileName), Path.GetFileName(y.FileName), StringComparison.CurrentCultureIgnoreCase); };
            }
            else if (sortKey == MyPhotoIndex.Resources.Resources.ImportOrderFilterString)
            {
                // Always 0, so only the Id tie-break below orders the images.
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
                    // An image with no category counts as -1, ahead of any category id: one
                    // without a category against one in category 3 compares -1 with 3.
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
                    // Ties fall back to Id, so the order is the same every run: two images rated 4
                    // with ids 7 and 12 give 7, then 12.
                    result = x.Id.CompareTo(y.Id);
                }
                // Descending negates the whole result, tie-break included, so 12 then comes before
                // 7.
                return ascending ? result : -result;
            });
        }

        /// <summary>
        /// The images taken in the last week or the last month, up to now.
        /// </summary>
        void datePicktoolStripSplitButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DateTime now = DateTime.Now;
            // Any item but LastWeek means the last month. AddMonths keeps the day, moving it to
            // the month's last day when the earlier month is shorter.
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
                // The folder list is built anew each time this view is chosen, so it follows any
                // imports made since.
                LoadFolders();
            }
            treeView1.Visible = folderView;
            // Exactly one of the two trees is visible.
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
                // The tree is flat: one top-level node per folder, keyed by the full path, which
                // ContainsKey uses to skip folders already listed.
                string folder = Path.GetDirectoryName(imageData.FileName);
                if (treeView1.Nodes.ContainsKey(folder) == false)
                {
                    // The full path also serves as the node's text and tool tip.
                    treeView1.Nodes.Add(folder, folder).ToolTipText = folder;
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node's Name is the folder path, so selecting a node filters by that folder.
            Singleton<Storage>.Instance.Filter(new QueryParameter[] { new FolderQueryParameter(e.Node.Name) });
        }

        /// <summary>
        /// Opens the catalogue file the user picks: the settings name it from now on, and the
        /// views show its images and tags. A file that does not open as a catalogue is reported,
        /// and the open catalogue stays.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The old path is kept so that a failure can put it back.
            string indexDb = ApplicationSettings.Default.IndexDb;
            ApplicationSettings.Default.IndexDb = openFileDialog1.FileName;
            try
            {
                // OpenIndex reconnects, upgrades, and reloads the tag, category and query
                // singletons. For a path with no file, it makes a new catalogue.
                OpenIndex();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                // The setting goes back to the old path.
                ApplicationSettings.Default.IndexDb = indexDb;
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.TheFileWasNotDound, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reached only after a successful open: the images, the tray, the tag tree and, when
            // shown, the folder list are all read from the new catalogue.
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
            // Clears both the tag checks and Storage's filter.
            myPhotoIndexImageTagTreeView1.UncheckAll();
            Singleton<Storage>.Instance.Filter(null);
        }
        #endregion

        #region Settings, language, help, update check, background processes
        /// <summary>
        /// Ticks every 500 ms to poll the background processes. It is created inside components, so
        /// it is disposed with the form.
        /// </summary>
        private System.Windows.Forms.Timer m_processesTimer;
        /// <summary>
        /// Made on the first click of the progress bar and kept afterwards, being shown and hidden
        /// as needed.
        /// </summary>
        private ProgressForm m_progressForm;
        /// <summary>
        /// The number of processes when the list was last placed. The timer places the list again
        /// when the count differs.
        /// </summary>
        private int m_listedProcesses;

        /// <summary>
        /// Gives the plug-ins their progress reporter, lets the status bar's progress bar follow
        /// the background processes and wires the update check.
        /// </summary>
        private void InitBackgroundProcesses()
        {
            // Set before LoadPlugins, which Main_Load calls later, so the plug-ins find a progress
            // reporter in the context.
            ApplicationContext.Instance.ProcessProgress = new ActiveProcess();

            toolStripProgressBar1.Visible = false;
            // The click is taken on the strip item's inner ProgressBar control.
            toolStripProgressBar1.ProgressBar.Click += new EventHandler(toolStripProgressBar1_Click);
            m_processesTimer = new System.Windows.Forms.Timer(components);
            m_processesTimer.Interval = 500;
            m_processesTimer.Tick += new EventHandler(m_processesTimer_Tick);
            m_processesTimer.Start();

            checkForUpdatesToolStripMenuItem.Click += new EventHandler(checkForUpdatesToolStripMenuItem_Click);
        }

        #region Settings
        private void applicationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ApplicationSettingsForm form = new ApplicationSettingsForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Applies any layout settings the dialog may have changed.
                    RestoreLayout();
                }
            }
        }
        #endregion

        #region Language
        private void mnuLangEnglish_Click(object sender, EventArgs e)
        {
            SetLanguage("en");
        }

        private void mnuLangHebrew_Click(object sender, EventArgs e)
        {
            SetLanguage("he");
        }

        /// <summary>
        /// Keeps the choice for the next start, and shows the window and its menus in the
        /// language now.
        /// </summary>
        private void SetLanguage(string language)
        {
            // Saved at once, not only on close.
            ApplicationSettings.Default.Language = language;
            ApplicationSettings.Default.Save();
            // Resources looked up on the UI thread after this come in the new language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);

            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
            // "$this" is the designer's resource name for the form's own properties.
            // ApplyResources then walks the menu strip's items, down through their drop-downs;
            // other controls are not reapplied here.
            resources.ApplyResources(this, "$this");
            ApplyResources(resources, menuStrip1.Items);
        }

        private static void ApplyResources(ComponentResourceManager resources, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                // Each item is looked up by its Name, and menu items recurse into their
                // drop-downs.
                resources.ApplyResources(item, item.Name);
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    ApplyResources(resources, menuItem.DropDownItems);
                }
            }
        }
        #endregion

        #region Help
        private void GoToHomePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three help items all open the same web site with the host opener.
            Process.Start(HOST_OPENER, MyPhotoIndex.Resources.Resources.WebSiteUrl);
        }

        private void GotoForumsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(HOST_OPENER, MyPhotoIndex.Resources.Resources.WebSiteUrl);
        }

        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(HOST_OPENER, MyPhotoIndex.Resources.Resources.WebSiteUrl);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string applicationName = MyPhotoIndex.Resources.Resources.ApplicationName;
            // Shows the version of the running assembly.
            ApplicationAlert.Show(applicationName + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString(), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region Update check
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new checker is made for each request, and its answer comes back through the event.
            VersionChecker checker = new VersionChecker();
            checker.VersionCheckResponseEvent += new EventHandler<VersionCheckerEventArgs>(checker_VersionCheckResponseEvent);
            checker.CheckForNewerVersionAsync(this);
        }

        /// <summary>
        /// The answer comes on a pool thread; the window shows it on its own.
        /// </summary>
        void checker_VersionCheckResponseEvent(object sender, VersionCheckerEventArgs e)
        {
            // BeginInvoke queues the call on the window's thread and returns at once, so the
            // checker's thread is not held while a message box is open.
            BeginInvoke(new EventHandler<VersionCheckerEventArgs>(ShowVersionCheckResponse), sender, e);
        }

        private void ShowVersionCheckResponse(object sender, VersionCheckerEventArgs e)
        {
            string applicationName = MyPhotoIndex.Resources.Resources.ApplicationName;
            // There are three outcomes. A newer version offers its download; ProgramInfo without a
            // newer version says none is available; no ProgramInfo at all means the check failed.
            if (e.NewVersionExists == true)
            {
                // The service tells no download size.
                string message = String.Format(MyPhotoIndex.Resources.Resources.UpdateIsAvailable, e.ProgramInfo.NewVersion, string.Empty);
                if (ApplicationAlert.Show(message, applicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Yes opens the download address with the host opener.
                    Process.Start(HOST_OPENER, e.ProgramInfo.DownloadUrl);
                }
            }
            else if (e.ProgramInfo != null)
            {
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.NoUpdtatesAvailable, applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.CouldNotObtainUpdateInfo, applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Background processes
        /// <summary>
        /// The progress bar shows the first running process and tells how many run; the list
        /// above it is rebuilt when their number changes.
        /// </summary>
        void m_processesTimer_Tick(object sender, EventArgs e)
        {
            // The count also drives visibility: at 0 the bar hides.
            int count = ActiveProcesses.Count;
            toolStripProgressBar1.Visible = (count > 0);
            toolStripProgressBar1.ToolTipText = String.Format(MyPhotoIndex.Resources.Resources.NumberOfBackgroundProcs, count);
            // Only the first process is shown, as the loop breaks after it. With none, the bar
            // keeps its last values while hidden.
            foreach (ActiveProcess process in Singleton<ActiveProcesses>.Instance)
            {
                toolStripProgressBar1.Style = (process.IsInfinite ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous);
                // Maximum is set before Value, so the new value is checked against the new range.
                // For example, a value of 50 fits a new maximum of 200 even though the old maximum
                // was 10.
                toolStripProgressBar1.Maximum = process.Maximum;
                toolStripProgressBar1.Value = process.Value;
                break;
            }

            // Only an open list is kept in step: it is hidden when no process remains, and
            // refreshed and placed again when the count changes.
            if (m_progressForm != null && m_progressForm.Visible == true)
            {
                if (count == 0)
                {
                    m_progressForm.Hide();
                }
                else if (count != m_listedProcesses)
                {
                    ShowProgressForm();
                }
            }
        }

        /// <summary>
        /// Opens the list of the running processes above the progress bar, or closes it.
        /// </summary>
        void toolStripProgressBar1_Click(object sender, EventArgs e)
        {
            // A second click closes the open list.
            if (m_progressForm != null && m_progressForm.Visible == true)
            {
                m_progressForm.Hide();
                return;
            }

            if (m_progressForm == null)
            {
                m_progressForm = new ProgressForm();
            }
            // Shown owned by this window, then refreshed and placed.
            m_progressForm.Show(this);
            ShowProgressForm();
        }

        private void ShowProgressForm()
        {
            m_listedProcesses = ActiveProcesses.Count;
            m_progressForm.Refresh();
            Rectangle bounds = toolStripProgressBar1.Bounds;
            // The bar's top-left corner in screen coordinates. The list goes directly above it, so
            // a bar top at 900 and a list height of 150 give 750.
            Point corner = statusStrip1.PointToScreen(new Point(bounds.Left, bounds.Top));
            m_progressForm.Location = new Point(corner.X, corner.Y - m_progressForm.Height);
        }
        #endregion
        #endregion

        #region Import from disk and camera
        /// <summary>
        /// The import wizard reloads the tags and images on finishing and shows the new batch;
        /// the tag tree then shows the tags again, a new one among them.
        /// </summary>
        private void fromDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ImageFilesImportWizard wizard = new ImageFilesImportWizard())
            {
                // The tree is rebuilt after the wizard closes, whether it finished or was
                // cancelled.
                wizard.ShowDialog(this);
            }
            myPhotoIndexImageTagTreeView1.Load(Singleton<ImageTagCollection>.Instance);
        }

        /// <summary>
        /// The camera import wizard, on the cameras connected now (the stand-in's, see README).
        /// </summary>
        private void fromCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cameras are listed once, when the wizard opens.
            using (CameraImportWizard wizard = new CameraImportWizard(CameraDevices.GetCameras()))
            {
                wizard.ShowDialog(this);
            }
        }
        #endregion

        #region Full screen and slide show
        /// <summary>
        /// Shows the main view's images full screen from the selected one; the images checked
        /// there are added to the selection when it closes.
        /// </summary>
        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // -1 when nothing is selected; otherwise the first id in the selection.
            int selectedImage = -1;
            if (photoThumbViewer1.SelectedImages.Count > 0)
            {
                selectedImage = photoThumbViewer1.SelectedImages[0];
            }

            FullScreenForm fullScreenForm = new FullScreenForm(selectedImage);
            // The full screen form gets the view's current list, filter and sort included, so it
            // pages through what the view shows.
            fullScreenForm.ImageList = photoThumbViewer1.ImageList;
            fullScreenForm.FormClosing += new FormClosingEventHandler(fullScreenForm_FormClosing);
            // Modeless and owned by this window.
            fullScreenForm.Show(this);
        }

        /// <summary>
        /// The checked images are read before the closing form loses them.
        /// </summary>
        void fullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checked images are added to the selection, and images already selected stay
            // selected.
            foreach (int imageId in ((FullScreenForm)sender).SelectedList)
            {
                photoThumbViewer1.SelectImage(imageId, true);
            }
        }
        #endregion

        #region Printing, the Plugins menu and sharing
        /// <summary>
        /// The share sizes, in the order of the ImageSize_ strings; Original has none.
        /// </summary>
        private static readonly Size[] ms_shareImageSizes = new Size[] { new Size(640, 480), new Size(800, 600), new Size(1024, 768), new Size(1600, 1200) };

        /// <summary>
        /// The utility plug-ins whose menus were loaded, kept so they can be told of selection
        /// changes.
        /// </summary>
        private List<IUtilityPlugin> m_utilityPlugins = new List<IUtilityPlugin>();

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSelectedImages();
        }

        private void rcMenuPrint_Click(object sender, EventArgs e)
        {
            PrintSelectedImages();
        }

        private void shareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShareSelectedImages();
        }

        /// <summary>
        /// Prints the selected images with the layout the user chooses among the print plug-ins,
        /// on the printer chosen in the print dialog.
        /// </summary>
        private void PrintSelectedImages()
        {
            // With no images or no print plug-ins, nothing happens and no message is shown.
            ReadOnlyCollection<IImageData> images = GetSelectedImagesData();
            IPrintPlugin[] printPlugins = Manager.GetPrintPlugins();
            if (images.Count == 0 || printPlugins == null)
            {
                return;
            }

            // Checked before the plug-in choice, so the user is not asked for a layout with no
            // printer to use.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.NoPrintersInstalled, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IPrintPlugin printPlugin;
            // No size list is passed, unlike for sharing.
            using (SelectPluginForm selectForm = new SelectPluginForm(Print.Text, printPlugins, null))
            {
                if (selectForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                printPlugin = (IPrintPlugin)selectForm.SelectedPlugin;
            }

            using (PrintDocument document = printPlugin.GetPrintDocument(images))
            {
                // Landscape is set before the print dialog opens, so the dialog starts with the
                // plug-in's orientation.
                document.DefaultPageSettings.Landscape = printPlugin.PrintLandscape;
                printDialog1.Document = document;
                if (printDialog1.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // Failures are logged and reported, and the using block disposes the document
                    // either way.
                    document.Print();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.PrintFailed + Environment.NewLine + ex.Message, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sends the selected images, at the size the user chooses, through the share plug-in the
        /// user chooses.
        /// </summary>
        private void ShareSelectedImages()
        {
            ReadOnlyCollection<IImageData> images = GetSelectedImagesData();
            ISharePlugin[] sharePlugins = Manager.GetSharePlugins();
            if (images.Count == 0 || sharePlugins == null)
            {
                return;
            }

            // Five names for four sizes: Original, the fifth at index 4, has no entry in
            // ms_shareImageSizes.
            string[] sizes = new string[] { MyPhotoIndex.Resources.Resources.ImageSize_Small, MyPhotoIndex.Resources.Resources.ImageSize_Medium,
                MyPhotoIndex.Resources.Resources.ImageSize_Big, MyPhotoIndex.Resources.Resources.ImageSize_VeryBig, MyPhotoIndex.Resources.Resources.ImageSize_Original };
            using (SelectPluginForm selectForm = new SelectPluginForm(shareToolStripButton.Text, sharePlugins, sizes))
            {
                if (selectForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                Size imageSize = Size.Empty;
                // Index 1 gives 800 by 600; index 4, Original, falls to the else branch.
                if (selectForm.SelectedSize < ms_shareImageSizes.Length)
                {
                    imageSize = ms_shareImageSizes[selectForm.SelectedSize];
                }
                else
                {
                    // The plug-in fits every image in one size: the largest of the selection.
                    foreach (IImageData imageData in images)
                    {
                        // Width and height are maximised separately, so 3000 by 2000 and 2000 by
                        // 3000 give 3000 by 3000.
                        imageSize = new Size(Math.Max(imageSize.Width, imageData.ImageSize.Width), Math.Max(imageSize.Height, imageData.ImageSize.Height));
                    }
                }

                ((ISharePlugin)selectForm.SelectedPlugin).Send(images, imageSize);
            }
        }

        private ReadOnlyCollection<IImageData> GetSelectedImagesData()
        {
            List<IImageData> images = new List<IImageData>();
            foreach (int imageId in photoThumbViewer1.SelectedImages)
            {
                images.Add(Singleton<Storage>.Instance[imageId]);
            }
            // Read-only, so the plug-ins get the list without being able to change it.
            return images.AsReadOnly();
        }

        #region Plugins menu
        /// <summary>
        /// Fills the Plugins menu with the items the utility plug-ins register, tells those
        /// plug-ins of selection changes, and wires the Photo menu's share item.
        /// </summary>
        private void LoadPluginsMenu()
        {
            foreach (IUtilityPlugin utilityPlugin in Manager.GetPlugins<IUtilityPlugin>())
            {
                List<IPluginMenuInfo> menuInfoList = new List<IPluginMenuInfo>();
                // Each plug-in fills the list with its menu entries. Every entry gets its own
                // item, with the entry in its Tag.
                utilityPlugin.RegisterMenues(menuInfoList);
                foreach (IPluginMenuInfo menuInfo in menuInfoList)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(menuInfo.Name, menuInfo.Icon, new EventHandler(pluginMenuItem_Click));
                    menuItem.Tag = menuInfo;
                    pluginsToolStripMenuItem.DropDownItems.Add(menuItem);
                }
                m_utilityPlugins.Add(utilityPlugin);
            }

            // The enabled states are asked for each time the menu opens, not fixed at load.
            pluginsToolStripMenuItem.DropDownOpening += new EventHandler(pluginsToolStripMenuItem_DropDownOpening);
            photoThumbViewer1.SelectionChangedEvent += new EventHandler<SelectedImageInfo>(utilityPlugins_SelectionChangedEvent);
            photo_ShareMenuItem.Click += new EventHandler(shareToolStripMenuItem_Click);
        }

        void pluginsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Every item in this drop-down must hold an IPluginMenuInfo in its Tag, as each one is
            // cast to that type.
            foreach (ToolStripItem menuItem in pluginsToolStripMenuItem.DropDownItems)
            {
                PluginMenuStateQueryEventArgs args = new PluginMenuStateQueryEventArgs();
                ((IPluginMenuInfo)menuItem.Tag).InvokeMenuItemQueryState(args);
                menuItem.Enabled = args.Enabled;
            }
        }

        void pluginMenuItem_Click(object sender, EventArgs e)
        {
            IPluginMenuInfo menuInfo = (IPluginMenuInfo)((ToolStripItem)sender).Tag;
            // The click passes the main view's selected ids to the plug-in.
            menuInfo.InvokeMenuItemClick(new PluginMenuClickEventArgs(photoThumbViewer1.SelectedImages));
        }

        void utilityPlugins_SelectionChangedEvent(object sender, SelectedImageInfo e)
        {
            foreach (IUtilityPlugin utilityPlugin in m_utilityPlugins)
            {
                // Each loaded utility plug-in is told of every selection change in the main view,
                // along with the current selected ids.
                utilityPlugin.ImageSelectionChanged(photoThumbViewer1.SelectedImages, e);
            }
        }
        #endregion
        #endregion
    }
}
