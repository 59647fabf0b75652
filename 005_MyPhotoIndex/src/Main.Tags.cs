using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Tags and categories (issue 9)
    public partial class Main
    {
        private void myPhotoIndexImageTagTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void ShowUnTaggedImages()
        {
        }

        private void AddNewTag()
        {
        }
    }
}
