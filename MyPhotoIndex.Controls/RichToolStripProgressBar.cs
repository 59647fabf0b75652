using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Status-bar progress bar that can also write text over its bar: a ColorProgressBar hosted
    /// in a tool strip.
    /// </summary>
    public class RichToolStripProgressBar : ToolStripControlHost
    {
        public RichToolStripProgressBar()
            : base(new ColorProgressBar())
        {
            ProgressBar.Office2007Style = true;
            ProgressBar.ShowPercent = true;
        }

        public ColorProgressBar ProgressBar
        {
            get { return (ColorProgressBar)Control; }
        }

        public int Maximum
        {
            get { return ProgressBar.Maximum; }
            set { ProgressBar.Maximum = value; }
        }

        public int Value
        {
            get { return ProgressBar.Value; }
            set { ProgressBar.Value = value; }
        }

        public ProgressBarStyle Style
        {
            get { return ProgressBar.Style; }
            set { ProgressBar.Style = value; }
        }
    }
}
