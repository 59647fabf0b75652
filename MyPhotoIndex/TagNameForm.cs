/*
 * Asks for a tag name in one text box. OK is enabled only while the trimmed text is non-empty, and
 * callers read the trimmed text back through TagName.
 */
using System;
using System.Windows.Forms;

using MyPhotoIndex.Controls;

namespace MyPhotoIndex
{
    /// <summary>
    /// Asks for the name of a tag that is added or renamed in the tag tree.
    /// </summary>
    internal class TagNameForm : FormTemplate
    {
        private TextBox m_nameTextBox = new TextBox();

        public TagNameForm(string caption, string tagName)
        {
            Text = caption;
            ClientSize = new System.Drawing.Size(300, 75);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            m_nameTextBox.SetBounds(10, 12, 280, 20);
            m_nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_nameTextBox.Text = tagName;
            m_nameTextBox.TextChanged += new EventHandler(m_nameTextBox_TextChanged);
            Controls.Add(m_nameTextBox);
            // tagName must not be null; pass an empty string for a new tag, which leaves OK
            // disabled until something is typed.
            OkButtonEnabled = (tagName.Length > 0);
        }

        public string TagName
        {
            // Surrounding spaces are dropped, so "  Beach " gives "Beach" and a name of only
            // spaces gives an empty string.
            get { return m_nameTextBox.Text.Trim(); }
        }

        void m_nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit, so OK follows the text as it changes.
            OkButtonEnabled = (TagName.Length > 0);
        }
    }
}
