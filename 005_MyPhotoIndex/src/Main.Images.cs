using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Operations on the selected images (issue 8)
    public partial class Main
    {
        private void rcmenuRotateRight90_Click(object sender, EventArgs e)
        {
        }

        private void rcmenuRotateLeft90_Click(object sender, EventArgs e)
        {
        }

        private void rating_Stars_Click(object sender, EventArgs e)
        {
        }

        private void ChangeCommentStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void DatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void UpdateThumbnailToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void Edit_Delete_MenuItem_Click(object sender, EventArgs e)
        {
        }

        private void DeletetoolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void rcMenuCopy_Click(object sender, EventArgs e)
        {
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void OpenContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void EditImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void EncryptToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void UnLockToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
