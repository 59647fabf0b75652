/*
 * Runs a six-page wizard that finds image files, lets the user check which ones to keep, and
 * imports them into the catalogue under one batch id. PageNumberChangedEvent does the work: each
 * step runs only when a given page is entered from the page before it. First the search runs in a
 * modal dialog and fills the thumbnail viewer. Then unchecked files are removed from m_allFiles
 * and a BackgroundWorker hands the rest to FileImageDataImporter. The importer's progress and tag
 * events call back into this form, using Invoke for progress, and Cancel can only raise m_stop
 * while the worker runs. When the worker ends, the wizard moves to Finish, which lists failed
 * files; closing the wizard reloads the catalogue filtered to this batch.
 */
namespace MyPhotoIndex.Wizards.Import
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections.Specialized;
   
    using MyPhotoIndex.DataAccess;
    
    using MyPhotoIndex.Importer;
    using MyPhotoIndex.ImageBank.Query;
    using MyPhotoIndex.Controls;

    using MyPhotoIndex.ImageBank;
    using MyPhotoIndex.Interfaces;
    using MyPhotoIndex.Interfaces.Tagging;
    using MyPhotoIndex.Interfaces.FileSearch;

    using MyPhotoIndex.Settings;
    using MyPhotoIndex.Resources;
    using MyPhotoIndex.Utilities;
    using MyPhotoIndex.Plugins.ImageFormatProviders;
    using MyPhotoIndex.Plugins.DataProviders;
    using MyPhotoIndex.Utilities.FileSearch;

    /// <summary>
    /// The overrides of NextButtonClick, BackButtonClick and CancelButtonClick add page skipping,
    /// input checks and stop handling on top of WizardHost's page stepping.
    /// </summary>
    public class ImageFilesImportWizard : WizardHost
    {
        /// <summary>
        /// These numbers match the Tag strings given to each page's controls in
        /// InitializeComponent.
        /// </summary>
        private const int WizardPage_Welcome = 0;
        private const int WizardPage_AddFiles = 1;
        private const int WizardPage_ViewImages = 2;
        private const int WizardPage_AddImageTags = 3;
        /// <summary>
        /// The Import page is left by bw_RunWorkerCompleted, which calls NextButtonClick once the
        /// worker has ended.
        /// </summary>
        private const int WizardPage_Import = 4;
        private const int WizardPage_Finish = 5;

        #region Members

        /// <summary>
        /// Full paths from the latest search. Entering Import removes unchecked files from it, and
        /// its Count is also the total shown in the progress label.
        /// </summary>
        StringCollection m_allFiles;
        /// <summary>
        /// Null until the Import page is entered, which CancelButtonClick checks before asking
        /// about a stop; its Errors are read on the Finish page.
        /// </summary>
        FileImageDataImporter m_importer;
        string m_importBatchId;
        /// <summary>
        /// Owned by this form. It is disposed when a new search replaces it and again in Dispose.
        /// </summary>
        ImageFileCollection m_imageCollection;
        /// <summary>
        /// These three fields are set on the UI thread before the worker starts and are only read
        /// afterwards by m_importer_SetImageTagsEvent.
        /// </summary>
        bool m_useOneTag;
        /// <summary>
        /// When m_useOneTag is true and this is null, the tag is built from m_tagsNewTagName
        /// instead.
        /// </summary>
        IImageTag m_tagsExistingTag;
        string m_tagsNewTagName;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private Button RemoveBtn;
        private System.Windows.Forms.Button AddBtn;
        private FolderBrowserDialog folderBrowserDialog1;
        private CheckBox cbSearchSubFolders;
        private CheckBox cbIgnoreSystemDirs;
        private Timer m_timer;
        private Label label2;
        private Label label1;
        private RadioButton rbtSerachFolders;
        private RadioButton rbtSearchComputer;
        private MyPhotoIndexThumbnailViewer myPhotoIndexThumbnailViewer1;
        private Label importedFileNameLabel;
        private PictureBox pictureBox1;
        private ColorProgressBar progressBar1;
        private Label label9;
        private ListBox listBox2;
        private Label label8;
        private Label imageCountLabel;
        private Label importProgressLabel;
        private Panel panel3;
        /// <summary>
        /// Written by CancelButtonClick and copied onto the importer's event args by
        /// UpdateImportStatus, the only route by which a stop reaches the importer.
        /// </summary>
        private bool m_stop = false;
        /// <summary>
        /// True from the worker's start until bw_RunWorkerCompleted. It decides whether Cancel asks
        /// about stopping or closes the wizard.
        /// </summary>
        private bool m_isImporterRunning = false;
        private CheckBox ignoresmallFilesCheckBox;
        private Label label5;
        private RadioButton dontHelpRadioButton;
        private RadioButton autoGenerateTagsRadioButton;
        private RadioButton tagAllImagesRadioButton;
        private Panel panel4;
        private Panel panel5;
        private RadioButton newTagNameRadioButton;
        private RadioButton existingTagRadioButton;
        private TextBox newTagNameTextBox;
        private ComboBox existingTagsComboBox;
        #endregion

        public ImageFilesImportWizard()
            : base()
        {
            InitializeComponent();
            // Buffering stays off until a search fills the viewer, which turns it back on.
            this.myPhotoIndexThumbnailViewer1.Buffered = false;
            // Every import step runs from this handler, keyed on the pair of new and previous
            // page.
            PageNumberChangedEvent += new EventHandler<PageNumberChangedEventArgs>(
                ImageFilesImportWizard_PageNumberChengedEvent);

            // Raised when the wizard completes; the handler reloads tags and images for the batch.
            WizardFinishedEvent += new EventHandler(
                ImageFilesImportWizard_WizardFinishedEvent);



            // Intialisatio
            SetPageNextButtonText(WizardPage_AddImageTags, MyPhotoIndex.Resources.Resources.FileImportWizard_Import);

            // Tag creation radbio buttons
            dontHelpRadioButton.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            // Changes in the top-level tag options and the new/existing sub-options all re-run
            // UpdateTagCreationButtonsStatus, which reads both groups afresh.
            autoGenerateTagsRadioButton.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            tagAllImagesRadioButton.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            newTagNameRadioButton.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
            existingTagRadioButton.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);


            // One id per wizard run. The importer stamps each image with it, and on finish the
            // catalogue is filtered to this batch only.
            m_importBatchId = Guid.NewGuid().ToString();

            // Blank until the first progress event writes "offset/total".
            importProgressLabel.Text = string.Empty;

            // An empty catalogue defaults to searching the computer; otherwise the user picks
            // folders.
            if (Singleton<Storage>.Instance.UnFiltered.Count == 0)
            {
                rbtSearchComputer.Checked = true;
            }
            else
            {
                rbtSerachFolders.Checked = true;
            }

            // Brings the tag sub-options in line with the designer defaults. With the don't-help
            // option checked they start disabled.
            UpdateTagCreationButtonsStatus();
        }


        /// <summary>
        /// Each block checks both the new and the previous page. Going Back and then forward again
        /// therefore repeats only the step being entered, never a later one.
        /// </summary>
        private void ImageFilesImportWizard_PageNumberChengedEvent(object sender, PageNumberChangedEventArgs e)
        {

            // Before viewing images
            if (e.PageNumber == WizardPage_ViewImages && e.PageNumberBefore == WizardPage_AddFiles)
            {
                 // A new search object is built on every entry from AddFiles, so options changed
                 // after going Back take effect.
                 FilesSearch filesSerch = new FilesSearch();

                // The pattern comes from the default format provider, so only file types it lists
                // are found.
                filesSerch.SearchPattern = ImageFormatProviders.Default.ImporterFilterFormat;
                filesSerch.SearchSubfolders = cbSearchSubFolders.Checked;
                filesSerch.IgnoreSystemFolders = cbIgnoreSystemDirs.Checked;

                // The wait cursor stays until the viewer has been filled below.
                this.Cursor = Cursors.WaitCursor;

                if (rbtSearchComputer.Checked)
                {
                    // Search-computer mode covers only the user's documents folder.
                    filesSerch.SearchLocations.Add( System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal));
                }
                else if( rbtSerachFolders.Checked)
                {
                    // The folder list holds the plain path strings added by AddBtn_Click.
                    foreach (string dir in listBox1.Items)
                    {
                        filesSerch.SearchLocations.Add(dir);
                    }
                }

                
                // Only get images possibly larger than 30 kb
                if (ignoresmallFilesCheckBox.Checked)
                {
                    // The filter list is passed read-only to the search.
                    List<IFileSearchFilter> filters = new List<IFileSearchFilter>();
                    filters.Add(new FileSizeFileSearchFilter(30));
                    filesSerch.Filter = filters.AsReadOnly();

                }
                // Each event from the search updates imageCountLabel with the running count.
                filesSerch.FilesSearchEvent += new EventHandler<FileSearchEventAgs>(filesSerch_FilesSearchEvent);


                // Selection is limited to one image; which images are checked is tracked apart
                // from this.
                myPhotoIndexThumbnailViewer1.SingleSelection = true;
                myPhotoIndexThumbnailViewer1.Buffered = true;
                // Clears the old thumbnails so they are not shown while the new search runs.
                myPhotoIndexThumbnailViewer1.ImageList = null;
                myPhotoIndexThumbnailViewer1.Refresh();

                FilesSearchForm form = new FilesSearchForm(filesSerch);
                // Modal: the search runs while this dialog is open, and FileList is read only
                // after it closes.
                form.ShowDialog(this);

                // Rebuilt on every search, so files unchecked in an earlier pass are not carried
                // into this one.
                m_allFiles = new StringCollection();
                // FileList is copied into an array so the same list of paths feeds both m_allFiles
                // and the viewer's collection.
                string[] files = new string[filesSerch.FileList.Count];
                filesSerch.FileList.CopyTo(files, 0);

                m_allFiles.AddRange(files);


                // A new search replaces the collection shown in the viewer. The old one is
                // disposed first.
                if (m_imageCollection != null) m_imageCollection.Dispose();

                // The new collection is built from the found paths and becomes the viewer's
                // ImageList.
                m_imageCollection = new ImageFileCollection(files);


                myPhotoIndexThumbnailViewer1.ImageList = m_imageCollection;
                myPhotoIndexThumbnailViewer1.Buffered = true;
                myPhotoIndexThumbnailViewer1.ScrollbarVisible = true;
                this.Cursor = Cursors.Arrow;

               
                // The final count replaces the running count written during the search.
                imageCountLabel.Text =
                    string.Format(MyPhotoIndex.Resources.Resources.FileImportImagesFound, m_imageCollection.Count);

                // Every found image starts checked, so all are imported unless the user unchecks
                // them.
                myPhotoIndexThumbnailViewer1.CheckAll();
            }


            // The existing-tags list is rebuilt on each entry from the viewer page, so it shows
            // the tags as they are now.
            if (e.PageNumber == WizardPage_AddImageTags && e.PageNumberBefore == WizardPage_ViewImages)
            {

                BuildExistingTagsList();
            }

            // Before Importing
            if (e.PageNumber == WizardPage_Import && e.PageNumberBefore == WizardPage_AddImageTags)
            {
                // UncheckedImages holds indices into the viewer's ImageList. Files are removed
                // from m_allFiles by name, so only checked images reach the importer.
                foreach (int index in myPhotoIndexThumbnailViewer1.UncheckedImages)
                {
                    // Example: with five files found and images at indices 1 and 3 unchecked, both
                    // paths are removed by name and three files go on to the importer.
                    m_allFiles.Remove(myPhotoIndexThumbnailViewer1.ImageList[index].FileName);
                }

                // Disable buttons
                DisableButtons();

                // Enable Cancel
                this.CloseButton.Enabled = true;


                // Add tagging information
                if (tagAllImagesRadioButton.Checked)
                {
                    // One tag will be added to every imported image; which one is decided just
                    // below.
                    m_useOneTag = true;

                    if (newTagNameRadioButton.Checked)
                    {
                        // Trimmed the same way as in NextButtonClick's check, so a name of only
                        // spaces never reaches this line.
                        m_tagsNewTagName = newTagNameTextBox.Text.Trim();
                    }
                    else if (existingTagRadioButton.Checked)
                    {
                        // NextButtonClick refuses SelectedIndex 0, so the item here is an
                        // ExistingTagListItem and not the placeholder string.
                        m_tagsExistingTag = ((ExistingTagListItem)
                            (existingTagsComboBox.SelectedItem)).Tag;
                    }

                }
                else
                {
                    // With the other tag options the importer's tag event adds nothing.
                    m_useOneTag = false;
                }


                // Cleared so no file name from an earlier run shows before the first progress
                // event.
                importedFileNameLabel.Text = string.Empty;

                // bw_RunWorkerCompleted puts the arrow cursor back.
                this.Cursor = Cursors.WaitCursor;

                // The worker gets its own array rather than m_allFiles. The progress bar's range
                // equals the number of files to import, matching FileOffset in UpdateImportStatus.
                string[] files = new string[m_allFiles.Count];
                // Example: three checked files give a three-item array and a progress bar range of
                // 0 to 3.
                m_allFiles.CopyTo(files, 0);
                progressBar1.Maximum = m_allFiles.Count;

                // The batch id given here is the one the finish handler later filters the
                // catalogue by.
                m_importer = new FileImageDataImporter(m_importBatchId);
                // The storage settings are read from ApplicationFolders once, when the import
                // starts.
                m_importer.UseCentralStorage = ApplicationFolders.UseCentralStorage;
                m_importer.CentralStoragePath = ApplicationFolders.CentralStorageLocation;

                // The importer raises this to ask for the tags of each image.
                m_importer.SetImageTagsEvent += new EventHandler<SetImageTagsEventArgs>(
                    m_importer_SetImageTagsEvent);


                // Progress events arrive on the worker thread and are passed to the UI thread by
                // the handler.
                m_importer.ImageDataImporterProcessEvent += new EventHandler<ImageDataImporterEventArgs>(
                    importer_ImageDataImporterProcessEvent);


                // The worker is created for this run only; its completion handler moves the wizard
                // on.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                // The array passed here comes back as e.Argument in bw_DoWork.
                bw.RunWorkerAsync(files);
                // Set after the worker starts, so CancelButtonClick asks about stopping instead of
                // closing the wizard.
                m_isImporterRunning = true;
                
            }




            // Before Finish
            if (e.PageNumber == WizardPage_Finish && e.PageNumberBefore == WizardPage_Import)
            {
                // Finish is only entered from Import, so m_importer has been created by now.
                if (m_importer.Errors.Count > 0)
                {
                    // Each failed import adds its file's name to the error list on the Finish
                    // page.
                    foreach (ImageImportException error in m_importer.Errors)
                    {
                        this.listBox2.Items.Add(error.FileName);
                    }
                }
                else
                {
                    // With no errors, the error list and its label are hidden.
                    label9.Visible = false;
                    listBox2.Visible = false;
                }
            }

        }

        /// <summary>
        /// Runs on the UI thread because the worker was started from it. It moves on to Finish
        /// whether the import ended normally or was stopped by the user; an import that failed
        /// is shown to the user first.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in bw_DoWork arrives here as e.Error; it is logged and shown,
            // and the wizard still moves on.
            if (e.Error != null)
            {
                Logger.Log(e.Error);
                ApplicationAlert.Show(e.Error.Message, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Cleared before the page change, so Cancel on the Finish page closes the wizard
            // normally.
            m_isImporterRunning = false;
            this.Cursor = Cursors.Arrow;
            // Re-enables the buttons that were turned off when the import started.
            EnableButtons();
            // Moves from Import to Finish, and that page change fills in the error list.
            NextButtonClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Worker thread. Controls must not be touched here; progress reaches the UI only through
        /// the importer's events.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The file array passed to RunWorkerAsync.
            string[] files = e.Argument as string[];
            // Blocks until every file has been processed or a stop has been seen; thumbnails are
            // made at the cached size from settings.
            m_importer.ImportFromFileList(files,
                ApplicationSettings.Default.CachedThumbnailSize);
        }

        private void filesSerch_FilesSearchEvent(object sender, FileSearchEventAgs e)
        {
            // Shows the running count of files found so far.
            imageCountLabel.Text =
                   string.Format(MyPhotoIndex.Resources.Resources.FileImportImagesFound, e.FilesFound);
        }

        #region ImageDataImporter


        /// <summary>
        /// Raised on the worker thread. Invoke blocks the worker until UpdateImportStatus returns
        /// on the UI thread, so a Stop set there is already on the event args when the importer
        /// resumes.
        /// </summary>
        private void importer_ImageDataImporterProcessEvent(object sender, ImageDataImporterEventArgs e)
        {
            // Invoke marshals the call to the UI thread, because labels and the picture box may
            // not be touched from the worker.
            UpdateImportStatusDelegate update = new UpdateImportStatusDelegate(UpdateImportStatus);

            // Invoke the delegate
            Invoke(update, new object[] { e });
        }

        /// <summary>
        /// Matches UpdateImportStatus's signature so it can be passed to Invoke.
        /// </summary>
        private delegate void UpdateImportStatusDelegate(ImageDataImporterEventArgs e);


        private void UpdateImportStatus(ImageDataImporterEventArgs e)
        {
            // Show current file
            importedFileNameLabel.Text = string.Format(
                MyPhotoIndex.Resources.Resources.FileImportWizard_ImportingMessage, e.CurrentFile);
            // Refreshed at once so the name repaints before the handler returns.
            importedFileNameLabel.Refresh();

            // Example: the third of ten files reads "3/10".
            importProgressLabel.Text = string.Format("{0}/{1}", e.FileOffset, m_allFiles.Count);

            // The previous preview bitmap is disposed before the next one replaces it, so earlier
            // previews do not stay in memory.
            if (this.pictureBox1.Image != null)
            {
                // Disposing the old preview frees its bitmap before the reference is dropped.
                this.pictureBox1.Image.Dispose();
                this.pictureBox1.Image = null;
            }

            if (e.Thumbnail != null)
            {
                // A copy is shown, so the preview does not depend on how long the importer keeps
                // its own thumbnail.
                this.pictureBox1.Image = new Bitmap(
                    e.Thumbnail);
                // Repaints now rather than waiting for the message loop.
                this.pictureBox1.Refresh();
            }


            // Show Progress
            progressBar1.Value = e.FileOffset;



            // Once m_stop is set, every later event carries Stop, so the importer sees it on its
            // next event.
            if (this.m_stop)
            {
                e.Stop = true;
            }

            // Handles pending messages such as a Cancel click before the worker resumes, so a stop
            // request can reach m_stop as early as possible.
            Application.DoEvents();
        }
        #endregion

        #region
        private void AddBtn_Click(object sender, System.EventArgs e)
        {
            // The dialog's root is the Desktop here, replacing the designer's root, so the whole
            // tree can be browsed.
            folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;

            // Starts at the last folder used, or at My Pictures the first time. A chosen folder is
            // saved as the next starting point.
            if (string.IsNullOrEmpty(ApplicationSettings.Default.LastImportPath))
            {
                // The first time, the dialog starts in My Pictures.
                folderBrowserDialog1.SelectedPath
                    = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.MyPictures);
            }
            else
            {
                // Later runs start at the last chosen folder.
                folderBrowserDialog1.SelectedPath
                    = ApplicationSettings.Default.LastImportPath;
            }


            // Modal; a chosen folder is used only when the dialog returns OK.
            DialogResult result = folderBrowserDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The chosen path is added to the list and saved at once as the start folder for
                // the next run.
                listBox1.Items.Add(folderBrowserDialog1.SelectedPath);
                ApplicationSettings.Default.LastImportPath = folderBrowserDialog1.SelectedPath;
                ApplicationSettings.Default.Save();
            }
        }

        private void RemoveBtn_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing.
            if (listBox1.SelectedItem != null)
            {
                listBox1.Items.Remove(listBox1.SelectedItem);
            }
        }
        #endregion

        /// <summary>
        /// Adds page skipping and input checks to the base step. Example: on Welcome with folder
        /// mode, one base call moves to AddFiles; on AddFiles with an empty list, the alert shows
        /// and the page stays put.
        /// </summary>
        protected override void NextButtonClick(object sender, EventArgs e)
        {

            // With search-computer chosen there is no folder list to fill, so this first base call
            // moves to AddFiles. The AddFiles check below is then skipped and the final base call
            // lands on ViewImages. That page change is what starts the search.
            if (PageNumber == WizardPage_Welcome && rbtSearchComputer.Checked)
            {
                // This call changes PageNumber, so the later checks see AddFiles instead of
                // Welcome.
                base.NextButtonClick(sender, e);
            }

            // Only folder mode needs the list; in search-computer mode the documents folder is
            // searched instead.
            if (PageNumber == WizardPage_AddFiles && rbtSerachFolders.Checked)
            {
                // Folder mode needs at least one folder before a search can start.
                if (listBox1.Items.Count == 0)
                {
                    // The early return keeps the wizard on AddFiles, so no search starts.
                    ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.FileImportWizard_MustSelect,
                        MyPhotoIndex.Resources.Resources.ApplicationName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return;
                }
            }


            // Only check for user filling the textbox etc
            // if GoTo Tag wizard and press next
            if (PageNumber == WizardPage_AddImageTags && tagAllImagesRadioButton.Checked)
            {

                // A new tag needs a name; the existing-tag choice needs a real list item.
                if (newTagNameRadioButton.Checked)
                {
                    // Check text box
                    if (string.IsNullOrEmpty(newTagNameTextBox.Text.Trim()))
                    {
                        ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.FileImportWizard_InvalidNewTagName,
                            MyPhotoIndex.Resources.Resources.ApplicationName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return;
                    }

                }
                else if (existingTagsComboBox.SelectedIndex == 0)
                {
                    // Index 0 is the placeholder added by BuildExistingTagsList, so nothing has
                    // been picked yet.
                    ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.FileImportWizard_selectTag,
                            MyPhotoIndex.Resources.Resources.ApplicationName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                    return;
                }

            }





            // Reached only when no check above returned; this base call triggers
            // PageNumberChangedEvent for the page being entered.
            base.NextButtonClick(sender, e);
        }

        /// <summary>
        /// Example: on ViewImages in search-computer mode, two base calls lead back to Welcome; in
        /// folder mode, one call leads to AddFiles.
        /// </summary>
        protected override void BackButtonClick(object sender, EventArgs e)
        {

            // Mirrors the double step in NextButtonClick: from ViewImages in search-computer mode,
            // Back goes two pages to Welcome and skips the empty folder page.
            if (PageNumber == WizardPage_ViewImages && rbtSearchComputer.Checked)
            {
                base.BackButtonClick(sender, e);
            }

            // The single step taken on every other page.
            base.BackButtonClick(sender, e);
        }

        /// <summary>
        /// While importing, Cancel never closes the wizard. It only raises m_stop after the user
        /// confirms, and the importer sees it on its next progress event.
        /// </summary>
        protected override void CancelButtonClick(object sender, EventArgs e)
        {

            // If, we are importing we need to check user stops.
            if (m_importer != null && m_isImporterRunning)
            {
                // Yes/No prompt; only Yes raises the stop flag.
                DialogResult result = ApplicationAlert.Show(
                            MyPhotoIndex.Resources.Resources.StopImportQuestion,
                            MyPhotoIndex.Resources.Resources.FileImportWizard_Import,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    m_stop = true;
                }

                // Returning here keeps the wizard open whatever the answer; the worker's
                // completion then moves to Finish.
                return;
            }


            // When no import is running, Cancel takes the base behaviour.
            base.CancelButtonClick(sender, e);


        }

        /// <summary>
        /// Tags are reloaded before the image list, since the one-tag option can name a new tag.
        /// The view then shows just the images of this batch.
        /// </summary>
        private void ImageFilesImportWizard_WizardFinishedEvent(object sender, EventArgs e)
        {
            // Tags are reloaded first, so a tag made during import is known before images
            // referring to it are listed.
            Singleton<ImageTagCollection>.Instance.Load(DataAccessProvider.Instance);
            QueryParameter[] queryParameters = new QueryParameter[]{
                new ImageBatchQueryParameter(m_importBatchId)};
            // The full image list is reloaded, then narrowed to the images stamped with this run's
            // batch id.
            Singleton<Storage>.Instance.LoadImageList();
            Singleton<Storage>.Instance.Filter(queryParameters);

        }


        #region Tagging





        /// <summary>
        /// Shared by all five tag radio buttons; the sender is not used.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTagCreationButtonsStatus();
        }

        /// <summary>
        /// Works from the current Checked states only, so it can be called at any time, including
        /// from the constructor.
        /// </summary>
        private void UpdateTagCreationButtonsStatus()
        {
            if (tagAllImagesRadioButton.Checked)
            {
                // Enable child controls
                newTagNameRadioButton.Enabled = true;
                existingTagRadioButton.Enabled = true;
                // Only the input belonging to the chosen sub-option is enabled.
                newTagNameTextBox.Enabled = newTagNameRadioButton.Checked;
                existingTagsComboBox.Enabled = existingTagRadioButton.Checked;

            }
            else
            {
                // Disable child controls
                newTagNameRadioButton.Enabled = false;
                newTagNameTextBox.Enabled = false;
                existingTagRadioButton.Enabled = false;
                existingTagsComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilt each time the tag page is entered from ViewImages; Clear keeps tags from being
        /// listed twice.
        /// </summary>
        private void BuildExistingTagsList()
        {
            // Cleared first, so the placeholder ends up at index 0 again.
            this.existingTagsComboBox.Items.Clear();


            // Add "please select" item
            existingTagsComboBox.Items.Add(MyPhotoIndex.Resources.Resources.FileImportWizard_SelectTagCombo);
            // Index 0 is the placeholder. NextButtonClick treats it as no tag chosen.
            existingTagsComboBox.SelectedIndex = 0;

            // Add the tags
            BuildExistingTagsList(0, Singleton<ImageTagCollection>.Instance.Tags);



        }

        /// <summary>
        /// Depth-first: each tag is followed by its children at level + 1. For example, root A with
        /// child B lists A (0), then B (1), then the next root.
        /// </summary>
        private void BuildExistingTagsList(int level, List<IImageTag> tagList)
        {
            // An empty tag list adds nothing and ends that branch of the recursion.
            foreach (IImageTag tag in tagList)
            {
                // Each item keeps the tag and its depth; the import step later reads the tag back
                // through its Tag property.
                this.existingTagsComboBox.Items.Add(new ExistingTagListItem(tag, level));
                // Children are listed right after their parent, before its next sibling.
                BuildExistingTagsList(level + 1, tag.ChildTags);
            }

        }


        /// <summary>
        /// Called during ImportFromFileList. It reads only the tag fields set before the worker
        /// started. With one-tag off, no tag is added.
        /// </summary>
        private void m_importer_SetImageTagsEvent(object sender, SetImageTagsEventArgs e)
        {
            // Tag them all the same 
            if (m_useOneTag)
            {
                // Null means the new-name option was chosen when the import started.
                if (m_tagsExistingTag == null)
                {
                    // For each image the event fires for, a TaggingAssistant is built from the
                    // stored name and its Tag is added to that image's tags.
                    TaggingAssistant ass = new TaggingAssistant(m_tagsNewTagName);
                    e.ImageTags.Add(ass.Tag);
                }
                else
                {
                    // The same tag object is added to every image.
                    e.ImageTags.Add(m_tagsExistingTag);
                }

            }
        }




        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose, not during finalisation.
            if (disposing)
            {
                if (components != null)
                {
                    // The container holds components such as m_timer that were created with it.
                    components.Dispose();
                }
                if (m_imageCollection != null)
                {
                    // The image collection from the last search is owned by this form.
                    m_imageCollection.Dispose();
                }
                if (pictureBox1.Image != null)
                {
                    // The last import preview bitmap is disposed too, since only
                    // UpdateImportStatus replaces it.
                    pictureBox1.Image.Dispose();
                }
            }
            // The base class then releases the rest of the form.
            base.Dispose(disposing);
        } 
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageFilesImportWizard));
            MyPhotoIndex.Controls.CategoryRenderer categoryRenderer1 = new MyPhotoIndex.Controls.CategoryRenderer();
            this.cbSearchSubFolders = new System.Windows.Forms.CheckBox();
            this.cbIgnoreSystemDirs = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.RemoveBtn = new System.Windows.Forms.Button();
            this.AddBtn = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtSerachFolders = new System.Windows.Forms.RadioButton();
            this.rbtSearchComputer = new System.Windows.Forms.RadioButton();
            this.myPhotoIndexThumbnailViewer1 = new MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer();
            this.importedFileNameLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.progressBar1 = new MyPhotoIndex.Controls.ColorProgressBar();
            this.label9 = new System.Windows.Forms.Label();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.imageCountLabel = new System.Windows.Forms.Label();
            this.importProgressLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ignoresmallFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dontHelpRadioButton = new System.Windows.Forms.RadioButton();
            this.autoGenerateTagsRadioButton = new System.Windows.Forms.RadioButton();
            this.tagAllImagesRadioButton = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.existingTagsComboBox = new System.Windows.Forms.ComboBox();
            this.newTagNameTextBox = new System.Windows.Forms.TextBox();
            this.newTagNameRadioButton = new System.Windows.Forms.RadioButton();
            this.existingTagRadioButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.WizardPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // WizardPicture
            // 
            this.WizardPicture.BackgroundImage = global::MyPhotoIndex.Properties.Resources.import1;
            resources.ApplyResources(this.WizardPicture, "WizardPicture");
            // 
            // cbSearchSubFolders
            // 
            resources.ApplyResources(this.cbSearchSubFolders, "cbSearchSubFolders");
            this.cbSearchSubFolders.BackColor = System.Drawing.Color.Transparent;
            this.cbSearchSubFolders.Checked = true;
            this.cbSearchSubFolders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSearchSubFolders.Name = "cbSearchSubFolders";
            this.cbSearchSubFolders.Tag = "0";
            this.cbSearchSubFolders.UseVisualStyleBackColor = false;
            // 
            // cbIgnoreSystemDirs
            // 
            resources.ApplyResources(this.cbIgnoreSystemDirs, "cbIgnoreSystemDirs");
            this.cbIgnoreSystemDirs.BackColor = System.Drawing.Color.Transparent;
            this.cbIgnoreSystemDirs.Checked = true;
            this.cbIgnoreSystemDirs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIgnoreSystemDirs.Name = "cbIgnoreSystemDirs";
            this.cbIgnoreSystemDirs.Tag = "-2";
            this.cbIgnoreSystemDirs.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            this.label4.Tag = "1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            this.label3.Tag = "1";
            // 
            // RemoveBtn
            // 
            this.RemoveBtn.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.RemoveBtn, "RemoveBtn");
            this.RemoveBtn.Name = "RemoveBtn";
            this.RemoveBtn.Tag = "1";
            this.RemoveBtn.UseVisualStyleBackColor = false;
            this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click);
            // 
            // AddBtn
            // 
            this.AddBtn.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.AddBtn, "AddBtn");
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Tag = "1";
            this.AddBtn.UseVisualStyleBackColor = false;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            this.listBox1.Tag = "1";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // m_timer
            // 
            this.m_timer.Interval = 1000;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            this.label2.Tag = "0";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            this.label1.Tag = "0";
            // 
            // rbtSerachFolders
            // 
            resources.ApplyResources(this.rbtSerachFolders, "rbtSerachFolders");
            this.rbtSerachFolders.BackColor = System.Drawing.Color.Transparent;
            this.rbtSerachFolders.Name = "rbtSerachFolders";
            this.rbtSerachFolders.Tag = "0";
            this.rbtSerachFolders.UseVisualStyleBackColor = false;
            // 
            // rbtSearchComputer
            // 
            resources.ApplyResources(this.rbtSearchComputer, "rbtSearchComputer");
            this.rbtSearchComputer.BackColor = System.Drawing.Color.Transparent;
            this.rbtSearchComputer.Checked = true;
            this.rbtSearchComputer.Name = "rbtSearchComputer";
            this.rbtSearchComputer.TabStop = true;
            this.rbtSearchComputer.Tag = "0";
            this.rbtSearchComputer.UseVisualStyleBackColor = false;
            // 
            // myPhotoIndexThumbnailViewer1
            // 
            this.myPhotoIndexThumbnailViewer1.AllowDrag = false;
            this.myPhotoIndexThumbnailViewer1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
            this.myPhotoIndexThumbnailViewer1.Buffered = true;
            this.myPhotoIndexThumbnailViewer1.CategoryRenderer = categoryRenderer1;
            resources.ApplyResources(this.myPhotoIndexThumbnailViewer1, "myPhotoIndexThumbnailViewer1");
            this.myPhotoIndexThumbnailViewer1.ExtendNumberOfRows = true;
            this.myPhotoIndexThumbnailViewer1.ImageBottomMargin = 10;
            this.myPhotoIndexThumbnailViewer1.ImageBoxHeight = 32F;
            this.myPhotoIndexThumbnailViewer1.ImageBoxWidth = 32F;
            this.myPhotoIndexThumbnailViewer1.ImageColumns = 3;
            this.myPhotoIndexThumbnailViewer1.ImageMissingImage = global::MyPhotoIndex.Properties.Resources.ImageMissing;
            this.myPhotoIndexThumbnailViewer1.ImageTopMargin = 10;
            this.myPhotoIndexThumbnailViewer1.MaximumImageColumns = 10;
            this.myPhotoIndexThumbnailViewer1.Name = "myPhotoIndexThumbnailViewer1";
            this.myPhotoIndexThumbnailViewer1.OverideImageSize = false;
            this.myPhotoIndexThumbnailViewer1.ScrollbarVisible = false;
            this.myPhotoIndexThumbnailViewer1.ShowDetails = true;
            this.myPhotoIndexThumbnailViewer1.ShowInfoIcons = false;
            this.myPhotoIndexThumbnailViewer1.SingleSelection = false;
            this.myPhotoIndexThumbnailViewer1.Tag = "2";
            this.myPhotoIndexThumbnailViewer1.ThumbnailTextInfoDisplayType = MyPhotoIndex.Controls.ThumbnailTextInfo.None;
            this.myPhotoIndexThumbnailViewer1.UseCheckBoxes = true;
            this.myPhotoIndexThumbnailViewer1.UseSelection = true;
            this.myPhotoIndexThumbnailViewer1.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            // 
            // importedFileNameLabel
            // 
            this.importedFileNameLabel.AutoEllipsis = true;
            this.importedFileNameLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.importedFileNameLabel, "importedFileNameLabel");
            this.importedFileNameLabel.Name = "importedFileNameLabel";
            this.importedFileNameLabel.Tag = "4";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "4";
            // 
            // progressBar1
            // 
            this.progressBar1.BackgroundGradientColor = System.Drawing.Color.Snow;
            this.progressBar1.BorderColor = System.Drawing.Color.Black;
            this.progressBar1.BorderWidth = 2;
            this.progressBar1.FullColor = System.Drawing.Color.LightSkyBlue;
            this.progressBar1.FullGradientColor = System.Drawing.Color.Snow;
            this.progressBar1.Gradient = true;
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Office2007Style = true;
            this.progressBar1.ShowPercent = false;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.Tag = "4";
            this.progressBar1.Text = null;
            this.progressBar1.ToolTip = null;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            this.label9.Tag = "5";
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            resources.ApplyResources(this.listBox2, "listBox2");
            this.listBox2.Name = "listBox2";
            this.listBox2.Tag = "5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            this.label8.Tag = "5";
            // 
            // imageCountLabel
            // 
            resources.ApplyResources(this.imageCountLabel, "imageCountLabel");
            this.imageCountLabel.BackColor = System.Drawing.Color.Transparent;
            this.imageCountLabel.Name = "imageCountLabel";
            this.imageCountLabel.Tag = "2";
            // 
            // importProgressLabel
            // 
            resources.ApplyResources(this.importProgressLabel, "importProgressLabel");
            this.importProgressLabel.BackColor = System.Drawing.Color.Transparent;
            this.importProgressLabel.Name = "importProgressLabel";
            this.importProgressLabel.Tag = "4";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.myPhotoIndexThumbnailViewer1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Tag = "2";
            // 
            // ignoresmallFilesCheckBox
            // 
            resources.ApplyResources(this.ignoresmallFilesCheckBox, "ignoresmallFilesCheckBox");
            this.ignoresmallFilesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.ignoresmallFilesCheckBox.Checked = true;
            this.ignoresmallFilesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ignoresmallFilesCheckBox.Name = "ignoresmallFilesCheckBox";
            this.ignoresmallFilesCheckBox.Tag = "0";
            this.ignoresmallFilesCheckBox.UseVisualStyleBackColor = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            this.label5.Tag = "3";
            // 
            // dontHelpRadioButton
            // 
            resources.ApplyResources(this.dontHelpRadioButton, "dontHelpRadioButton");
            this.dontHelpRadioButton.Checked = true;
            this.dontHelpRadioButton.Name = "dontHelpRadioButton";
            this.dontHelpRadioButton.TabStop = true;
            this.dontHelpRadioButton.Tag = "3";
            this.dontHelpRadioButton.UseVisualStyleBackColor = true;
            // 
            // autoGenerateTagsRadioButton
            // 
            resources.ApplyResources(this.autoGenerateTagsRadioButton, "autoGenerateTagsRadioButton");
            this.autoGenerateTagsRadioButton.Name = "autoGenerateTagsRadioButton";
            this.autoGenerateTagsRadioButton.TabStop = true;
            this.autoGenerateTagsRadioButton.Tag = "3";
            this.autoGenerateTagsRadioButton.UseVisualStyleBackColor = true;
            // 
            // tagAllImagesRadioButton
            // 
            resources.ApplyResources(this.tagAllImagesRadioButton, "tagAllImagesRadioButton");
            this.tagAllImagesRadioButton.Name = "tagAllImagesRadioButton";
            this.tagAllImagesRadioButton.TabStop = true;
            this.tagAllImagesRadioButton.Tag = "3";
            this.tagAllImagesRadioButton.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.dontHelpRadioButton);
            this.panel4.Controls.Add(this.tagAllImagesRadioButton);
            this.panel4.Controls.Add(this.autoGenerateTagsRadioButton);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.panel4.Tag = "3";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.existingTagsComboBox);
            this.panel5.Controls.Add(this.newTagNameTextBox);
            this.panel5.Controls.Add(this.newTagNameRadioButton);
            this.panel5.Controls.Add(this.existingTagRadioButton);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.panel5.Tag = "3";
            // 
            // existingTagsComboBox
            // 
            this.existingTagsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.existingTagsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.existingTagsComboBox, "existingTagsComboBox");
            this.existingTagsComboBox.Name = "existingTagsComboBox";
            this.existingTagsComboBox.Tag = "3";
            // 
            // newTagNameTextBox
            // 
            resources.ApplyResources(this.newTagNameTextBox, "newTagNameTextBox");
            this.newTagNameTextBox.Name = "newTagNameTextBox";
            this.newTagNameTextBox.Tag = "3";
            // 
            // newTagNameRadioButton
            // 
            resources.ApplyResources(this.newTagNameRadioButton, "newTagNameRadioButton");
            this.newTagNameRadioButton.Checked = true;
            this.newTagNameRadioButton.Name = "newTagNameRadioButton";
            this.newTagNameRadioButton.TabStop = true;
            this.newTagNameRadioButton.Tag = "3";
            this.newTagNameRadioButton.UseVisualStyleBackColor = true;
            // 
            // existingTagRadioButton
            // 
            resources.ApplyResources(this.existingTagRadioButton, "existingTagRadioButton");
            this.existingTagRadioButton.Name = "existingTagRadioButton";
            this.existingTagRadioButton.TabStop = true;
            this.existingTagRadioButton.Tag = "3";
            this.existingTagRadioButton.UseVisualStyleBackColor = true;
            // 
            // ImageFilesImportWizard
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ignoresmallFilesCheckBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.importProgressLabel);
            this.Controls.Add(this.imageCountLabel);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.listBox2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.importedFileNameLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbSearchSubFolders);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rbtSerachFolders);
            this.Controls.Add(this.RemoveBtn);
            this.Controls.Add(this.cbIgnoreSystemDirs);
            this.Controls.Add(this.AddBtn);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.rbtSearchComputer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ImageFilesImportWizard";
            this.NumberOfPages = 6;
            this.PageNumber = 4;
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.rbtSearchComputer, 0);
            this.Controls.SetChildIndex(this.listBox1, 0);
            this.Controls.SetChildIndex(this.AddBtn, 0);
            this.Controls.SetChildIndex(this.cbIgnoreSystemDirs, 0);
            this.Controls.SetChildIndex(this.RemoveBtn, 0);
            this.Controls.SetChildIndex(this.rbtSerachFolders, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.cbSearchSubFolders, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.importedFileNameLabel, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.listBox2, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.imageCountLabel, 0);
            this.Controls.SetChildIndex(this.importProgressLabel, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.ignoresmallFilesCheckBox, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.panel5, 0);
            ((System.ComponentModel.ISupportInitialize)(this.WizardPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
