using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Full screen and slide show (issue 14)
    public partial class Main
    {
        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
