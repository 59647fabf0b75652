using System;
using System.Drawing;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces.Plugins;

namespace MyPhotoIndex
{
    /// <summary>
    /// Lets the user choose one of the plug-ins of a kind (a print layout, a share target) and,
    /// when sizes are given, the size to send the images at.
    /// </summary>
    public class SelectPluginForm : FormTemplate
    {
        private ListBox m_pluginsListBox = new ListBox();
        private ComboBox m_sizeComboBox = new ComboBox();

        public SelectPluginForm(string title, IPlugin[] plugins, string[] sizes)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 200);

            if (sizes != null)
            {
                m_sizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                m_sizeComboBox.Dock = DockStyle.Bottom;
                m_sizeComboBox.Items.AddRange(sizes);
                m_sizeComboBox.SelectedIndex = 0;
                Controls.Add(m_sizeComboBox);
                m_sizeComboBox.BringToFront();
            }

            m_pluginsListBox.DisplayMember = "Name";
            m_pluginsListBox.Dock = DockStyle.Fill;
            m_pluginsListBox.Items.AddRange(plugins);
            m_pluginsListBox.SelectedIndex = 0;
            m_pluginsListBox.DoubleClick += new EventHandler(OkButton_Click);
            Controls.Add(m_pluginsListBox);
            // Docked last, so it fills what the buttons and the sizes leave.
            m_pluginsListBox.BringToFront();
        }

        public IPlugin SelectedPlugin
        {
            get { return (IPlugin)m_pluginsListBox.SelectedItem; }
        }

        public int SelectedSize
        {
            get { return m_sizeComboBox.SelectedIndex; }
        }
    }
}
