using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Import from disk and camera (issues 12, 13)
    public partial class Main
    {
        private void fromDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void fromCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
