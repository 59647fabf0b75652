using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Printing, the Plugins menu and sharing (issues 15, 16, 17)
    public partial class Main
    {
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void rcMenuPrint_Click(object sender, EventArgs e)
        {
        }

        private void shareToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void PrintSelectedImages()
        {
        }

        private void ShareSelectedImages()
        {
        }
    }
}
