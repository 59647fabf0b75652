using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// The program's message box, shown over DefaultOwner (the main window once it has set
    /// itself there).
    /// </summary>
    public static class ApplicationAlert
    {
        private static IWin32Window ms_defaultOwner;

        public static IWin32Window DefaultOwner
        {
            get { return ms_defaultOwner; }
            set { ms_defaultOwner = value; }
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(ms_defaultOwner, text, caption, buttons, icon);
        }
    }
}
