using System;
using System.Windows.Forms;
using CameraStandIn;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Wizards.Import;

namespace MyPhotoIndex
{
    // Import from disk and camera (issues 12, 13)
    public partial class Main
    {
        /// <summary>
        /// The import wizard reloads the tags and images on finishing and shows the new batch;
        /// the tag tree then shows the tags again, a new one among them.
        /// </summary>
        private void fromDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ImageFilesImportWizard wizard = new ImageFilesImportWizard())
            {
                wizard.ShowDialog(this);
            }
            myPhotoIndexImageTagTreeView1.Load(Singleton<ImageTagCollection>.Instance);
        }

        /// <summary>
        /// The camera import wizard, on the cameras connected now (the stand-in's, see README).
        /// </summary>
        private void fromCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (CameraImportWizard wizard = new CameraImportWizard(CameraDevices.GetCameras()))
            {
                wizard.ShowDialog(this);
            }
        }
    }
}
