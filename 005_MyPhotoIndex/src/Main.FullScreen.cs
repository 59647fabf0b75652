using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Full screen and slide show (issue 14)
    public partial class Main
    {
        /// <summary>
        /// Shows the main view's images full screen from the selected one; the images checked
        /// there are added to the selection when it closes.
        /// </summary>
        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int selectedImage = -1;
            if (photoThumbViewer1.SelectedImages.Count > 0)
            {
                selectedImage = photoThumbViewer1.SelectedImages[0];
            }

            FullScreenForm fullScreenForm = new FullScreenForm(selectedImage);
            fullScreenForm.ImageList = photoThumbViewer1.ImageList;
            fullScreenForm.FormClosing += new FormClosingEventHandler(fullScreenForm_FormClosing);
            fullScreenForm.Show(this);
        }

        /// <summary>
        /// The checked images are read before the closing form loses them.
        /// </summary>
        void fullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (int imageId in ((FullScreenForm)sender).SelectedList)
            {
                photoThumbViewer1.SelectImage(imageId, true);
            }
        }
    }
}
