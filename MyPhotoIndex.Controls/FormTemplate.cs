/*
 * Builds an OK and Cancel row in a panel docked to the bottom of the form, so the controls a
 * deriving form adds fill the space above it. Enter clicks OK and Escape clicks Cancel, through
 * AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Dialog with OK and Cancel buttons along its bottom; the deriving form fills the rest.
    /// </summary>
    public class FormTemplate : Form
    {
        private Panel m_buttonsPanel = new Panel();
        private Button m_okButton = new Button();
        private Button m_cancelButton = new Button();

        public FormTemplate()
        {
            SuspendLayout();
            m_okButton.Text = "OK";
            m_okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_okButton.Click += new EventHandler(OkButton_Click);

            m_cancelButton.Text = "Cancel";
            m_cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Through its DialogResult alone, Cancel closes a modal dialog with Cancel, with no
            // click handler needed.
            m_cancelButton.DialogResult = DialogResult.Cancel;

            m_buttonsPanel.Dock = DockStyle.Bottom;
            // The buttons sit 8 pixels below the panel's top, so this leaves 8 pixels under them
            // as well.
            m_buttonsPanel.Height = m_okButton.Height + 16;
            m_buttonsPanel.Controls.Add(m_okButton);
            m_buttonsPanel.Controls.Add(m_cancelButton);
            // Placed from the panel's width at construction time; the right anchor then keeps both
            // buttons at that distance from the right edge as docking resizes the panel.
            m_cancelButton.Location = new Point(m_buttonsPanel.Width - m_cancelButton.Width - 8, 8);
            m_okButton.Location = new Point(m_cancelButton.Left - m_okButton.Width - 6, 8);
            Controls.Add(m_buttonsPanel);

            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        public bool CancelButtonVisable
        {
            get { return m_cancelButton.Visible; }
            set { m_cancelButton.Visible = value; }
        }

        public bool OkButtonEnabled
        {
            get { return m_okButton.Enabled; }
            set { m_okButton.Enabled = value; }
        }

        /// <summary>
        /// An override can check the input and call this base only when the dialog may close with
        /// OK.
        /// </summary>
        protected virtual void OkButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
