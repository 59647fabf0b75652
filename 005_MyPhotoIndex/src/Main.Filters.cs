using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Filters, search, sort, the folder view and opening another catalogue (issue 10)
    public partial class Main
    {
        private void cView1_ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void ShowAllImagesInView()
        {
        }
    }
}
