/*
 * Page changes drive the import. Leaving the camera page lists the chosen camera's images. Leaving
 * the images page creates the importer and starts a BackgroundWorker. That worker's completion
 * moves on to the finish page, which reads the importer's errors. m_importer and m_deleteImages
 * are set on the UI thread before the worker reads them. The importer's progress events come in on
 * the worker thread and are marshalled to the UI with Invoke. m_importBatchId ties the imported
 * images to the finishing filter.
 */
namespace MyPhotoIndex.Wizards.Import
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using MyPhotoIndex.Controls;
    using MyPhotoIndex.ImageBank;
    using MyPhotoIndex.ImageBank.Query;
    using MyPhotoIndex.Importer;
    using MyPhotoIndex.Interfaces;
    using MyPhotoIndex.Settings;
    using MyPhotoIndex.Utilities;

    /// <summary>
    /// Imports images from a camera: choose the camera (and whether to delete the images from it
    /// afterwards), uncheck the images to leave, then the checked ones are transferred into a new
    /// folder of the central storage, imported as one batch and, when asked, deleted from the
    /// camera. On finishing, the view shows the batch.
    /// </summary>
    public class CameraImportWizard : WizardHost
    {
        /// <summary>
        /// Page numbers; each control's Tag in InitializeComponent holds one of these as a string,
        /// and NumberOfPages is 4 to match.
        /// </summary>
        private const int WizardPage_Camera = 0;
        private const int WizardPage_Images = 1;
        private const int WizardPage_Import = 2;
        private const int WizardPage_Finish = 3;

        #region Members

        private List<ICamera> m_cameras;
        private ICamera m_camera;
        private CameraImageDataImporter m_importer;
        /// <summary>
        /// One id per wizard, used both for the import and for the filter shown on finishing.
        /// </summary>
        private string m_importBatchId = Guid.NewGuid().ToString();
        /// <summary>
        /// Copied from the checkbox on the UI thread, so the worker never reads the control.
        /// </summary>
        private bool m_deleteImages;
        private Label titleLabel;
        private ListBox camerasListBox;
        private CheckBox deleteImagesCheckBox;
        private Label imageCountLabel;
        private CheckedListBox imagesCheckedListBox;
        private Label importStatusLabel;
        private PictureBox pictureBox1;
        private ColorProgressBar progressBar1;
        private Label importProgressLabel;
        private Label finishLabel;
        private Label errorsLabel;
        private ListBox errorsListBox;

        #endregion

        /// <summary>
        /// The list box index is also the index into cameras; with an empty list nothing is
        /// selected and no images are listed.
        /// </summary>
        public CameraImportWizard(List<ICamera> cameras)
        {
            m_cameras = cameras;
            InitializeComponent();

            foreach (ICamera camera in m_cameras)
            {
                camerasListBox.Items.Add(camera.Name);
            }
            if (camerasListBox.Items.Count > 0)
            {
                camerasListBox.SelectedIndex = 0;
            }

            // The images page's Next button reads Import because leaving it starts the transfer.
            SetPageNextButtonText(WizardPage_Images, MyPhotoIndex.Resources.Resources.FileImportWizard_Import);
            PageNumberChangedEvent += new EventHandler<PageNumberChangedEventArgs>(CameraImportWizard_PageNumberChangedEvent);
            WizardFinishedEvent += new EventHandler(CameraImportWizard_WizardFinishedEvent);
        }

        private void CameraImportWizard_PageNumberChangedEvent(object sender, PageNumberChangedEventArgs e)
        {
            // Only a forward move from the camera page refills the list, and every image starts
            // checked; going back to the camera page and forward again discards earlier unchecks.
            if (e.PageNumber == WizardPage_Images && e.PageNumberBefore == WizardPage_Camera)
            {
                imagesCheckedListBox.Items.Clear();
                m_camera = (camerasListBox.SelectedIndex < 0) ? null : m_cameras[camerasListBox.SelectedIndex];
                string[] images = (m_camera == null) ? new string[0] : m_camera.Images;
                foreach (string image in images)
                {
                    imagesCheckedListBox.Items.Add(image, true);
                }
                imageCountLabel.Text = string.Format(MyPhotoIndex.Resources.Resources.CameraImportWizard_Transfer, images.Length);
            }

            if (e.PageNumber == WizardPage_Import && e.PageNumberBefore == WizardPage_Images)
            {
                // The buttons stay disabled until bw_RunWorkerCompleted enables them again.
                DisableButtons();
                List<string> images = new List<string>();
                foreach (object image in imagesCheckedListBox.CheckedItems)
                {
                    images.Add((string)image);
                }
                m_deleteImages = deleteImagesCheckBox.Checked;
                // At least 1, so with nothing checked the maximum is 1, not 0.
                progressBar1.Maximum = Math.Max(1, images.Count);
                importStatusLabel.Text = string.Format(MyPhotoIndex.Resources.Resources.CameraImportWizard_Transfer, images.Count);

                // A new importer each run, so the errors read on the finish page belong to this
                // run.
                m_importer = new CameraImageDataImporter(m_importBatchId, m_camera);
                m_importer.ImageDataImporterProcessEvent += new EventHandler<ImageDataImporterEventArgs>(m_importer_ImageDataImporterProcessEvent);

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                // The checked names go to the worker as an array, so the worker never touches the
                // CheckedListBox.
                bw.RunWorkerAsync(images.ToArray());
            }

            if (e.PageNumber == WizardPage_Finish && e.PageNumberBefore == WizardPage_Import)
            {
                foreach (ImageImportException error in m_importer.Errors)
                {
                    errorsListBox.Items.Add(error.FileName);
                }
                errorsLabel.Visible = errorsListBox.Visible = (m_importer.Errors.Count > 0);
            }
        }

        /// <summary>
        /// Worker thread: transfer and import, then the deletion from the camera.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // A new folder named by local time down to the second, in a year-first format that
            // sorts in time order.
            string folder = Path.Combine(ApplicationFolders.CentralStorageLocation, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
            // Progress events from this call arrive on this worker thread; see
            // m_importer_ImageDataImporterProcessEvent.
            m_importer.ImportFromCamera((string[])e.Argument, folder, ApplicationSettings.Default.CachedThumbnailSize);

            if (m_deleteImages)
            {
                // The labels belong to the UI thread; Invoke waits until they are set before the
                // deletion starts.
                Invoke(new MethodInvoker(delegate
                {
                    importStatusLabel.Text = MyPhotoIndex.Resources.Resources.CameraImportWiz_DeletingImages;
                    importProgressLabel.Text = string.Format(MyPhotoIndex.Resources.Resources.CameraImportWizard_NumberOfImagesFound, m_importer.ImportedImages.Count);
                }));
                m_importer.DeleteImportedImages();
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether or not it threw. An error is logged and
        /// shown, and the wizard still moves on to the finish page.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Log(e.Error);
                ApplicationAlert.Show(e.Error.Message, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            EnableButtons();
            // Moves to the finish page the way Next would, which runs the import-to-finish branch
            // that fills the errors list.
            NextButtonClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised on the worker thread; Invoke shows the file on the UI thread before the next.
        /// </summary>
        private void m_importer_ImageDataImporterProcessEvent(object sender, ImageDataImporterEventArgs e)
        {
            Invoke(new MethodInvoker(delegate
            {
                importStatusLabel.Text = e.CurrentFile;
                importProgressLabel.Text = string.Format("{0}/{1}", e.FileOffset, progressBar1.Maximum);
                if (pictureBox1.Image != null)
                {
                    // The previous thumbnail is disposed before it is replaced; each event makes a
                    // new Bitmap.
                    pictureBox1.Image.Dispose();
                }
                // A copy, so the picture box keeps an image of its own, independent of
                // e.Thumbnail.
                pictureBox1.Image = (e.Thumbnail == null) ? null : new Bitmap(e.Thumbnail);
                progressBar1.Value = e.FileOffset;
            }));
        }

        private void CameraImportWizard_WizardFinishedEvent(object sender, EventArgs e)
        {
            Singleton<Storage>.Instance.LoadImageList();
            // The list is reloaded first, then the view is narrowed to the images of this run's
            // batch.
            Singleton<Storage>.Instance.Filter(new QueryParameter[] { new ImageBatchQueryParameter(m_importBatchId) });
        }

        /// <summary>
        /// Builds the controls of all four pages at once. The Tag of each control names its page,
        /// and the text controls get transparent backgrounds.
        /// </summary>
        private void InitializeComponent()
        {
            titleLabel = new Label();
            camerasListBox = new ListBox();
            deleteImagesCheckBox = new CheckBox();
            imageCountLabel = new Label();
            imagesCheckedListBox = new CheckedListBox();
            importStatusLabel = new Label();
            pictureBox1 = new PictureBox();
            progressBar1 = new ColorProgressBar();
            importProgressLabel = new Label();
            finishLabel = new Label();
            errorsLabel = new Label();
            errorsListBox = new ListBox();
            SuspendLayout();

            WizardPicture.BackgroundImage = global::MyPhotoIndex.Properties.Resources.ImportFromCamera;
            titleLabel.Bounds = new Rectangle(165, 15, 380, 40);
            titleLabel.Text = "Import images from a camera. Choose the camera:";
            titleLabel.Tag = "0";
            camerasListBox.Bounds = new Rectangle(165, 60, 380, 150);
            camerasListBox.Tag = "0";
            deleteImagesCheckBox.Bounds = new Rectangle(165, 220, 380, 22);
            deleteImagesCheckBox.Text = "Delete the images from the camera after importing them";
            deleteImagesCheckBox.Tag = "0";

            imageCountLabel.Bounds = new Rectangle(165, 10, 380, 30);
            imageCountLabel.Tag = "1";
            imagesCheckedListBox.Bounds = new Rectangle(165, 45, 380, 280);
            imagesCheckedListBox.CheckOnClick = true;
            imagesCheckedListBox.Tag = "1";

            importStatusLabel.Bounds = new Rectangle(165, 15, 380, 20);
            importStatusLabel.AutoEllipsis = true;
            importStatusLabel.Tag = "2";
            pictureBox1.Bounds = new Rectangle(165, 45, 380, 200);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.Tag = "2";
            progressBar1.Bounds = new Rectangle(165, 260, 380, 20);
            progressBar1.Office2007Style = true;
            progressBar1.Tag = "2";
            importProgressLabel.Bounds = new Rectangle(165, 290, 380, 40);
            importProgressLabel.Tag = "2";

            finishLabel.Bounds = new Rectangle(165, 15, 380, 40);
            finishLabel.Text = "The import is complete.";
            finishLabel.Tag = "3";
            errorsLabel.Bounds = new Rectangle(165, 60, 380, 20);
            errorsLabel.Text = "These images could not be imported:";
            errorsLabel.Tag = "3";
            errorsListBox.Bounds = new Rectangle(165, 85, 380, 230);
            errorsListBox.Tag = "3";

            Controls.AddRange(new Control[] { titleLabel, camerasListBox, deleteImagesCheckBox, imageCountLabel, imagesCheckedListBox,
                importStatusLabel, pictureBox1, progressBar1, importProgressLabel, finishLabel, errorsLabel, errorsListBox });
            foreach (Control control in new Control[] { titleLabel, deleteImagesCheckBox, imageCountLabel, importStatusLabel, importProgressLabel, finishLabel, errorsLabel })
            {
                control.BackColor = Color.Transparent;
            }
            Text = "Import images from a camera";
            NumberOfPages = 4;
            ResumeLayout(false);
        }
    }
}
