using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// The tool strip's search box: an AutoCompleteTextBox hosted in a tool strip.
    /// </summary>
    public class ToolbarAutoCompleteTextBox : ToolStripControlHost
    {
        public ToolbarAutoCompleteTextBox()
            : base(new AutoCompleteTextBox())
        {
        }

        /// <summary>
        /// Sized like a tool strip text box, 100 wide; the text box's own preferred width would
        /// follow its text.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
        {
            return new System.Drawing.Size(100, Control.PreferredSize.Height);
        }
    }
}
