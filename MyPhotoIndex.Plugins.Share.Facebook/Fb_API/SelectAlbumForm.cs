/*
 * Lets the user choose where photos go: an existing album from the drop-down, or a new album named
 * after a tag or typed freely. The Load handler fills the drop-down from PhotoAlbums.GetAlbums,
 * preselects the default album, builds the new-album choices in panel1 and then picks a mode. The
 * change handlers keep OK enabled only for a usable choice: an existing album must hold at most 60
 * photos once the new ones are added, and a typed name must not be empty. OK stores the choice in
 * AlbumId or NewAlbumName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyPhotoIndex.Controls;

namespace MyPhotoIndex.Plugins.Share.Facebook.Fb_API
{
    public class SelectAlbumForm : MyPhotoIndex.Controls.FormTemplate
    {
        private System.ComponentModel.IContainer components;
        private ComboBox comboBox1;
        private RadioButton SelectExistingRadioButton;
        private RadioButton CreateNewRadioButton;
        private Panel panel1;
        private PhotoAlbums m_photoAlbums;
        /// <summary>
        /// The aid to preselect; null or empty selects none.
        /// </summary>
        private string m_defaultAlbum;
        /// <summary>
        /// Count of photos to add, checked together with an album's size against the limit of 60.
        /// </summary>
        private int m_numOfImages;
        /// <summary>
        /// A tag matching an existing album's name, ignoring case, gets no button.
        /// </summary>
        private List<string> m_tags;
        private string m_albumId;
        private string m_newAlbumName;
        /// <summary>
        /// The only panel button with a CheckedChanged handler; tag buttons affect OK only by
        /// unchecking it.
        /// </summary>
        private RadioButton m_FreetextRadioButton;
        private TextBox m_freeText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SelectExistingRadioButton = new System.Windows.Forms.RadioButton();
            this.CreateNewRadioButton = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 27);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(329, 21);
            this.comboBox1.TabIndex = 5;
            // 
            // SelectExistingRadioButton
            // 
            this.SelectExistingRadioButton.AutoSize = true;
            this.SelectExistingRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.SelectExistingRadioButton.Location = new System.Drawing.Point(12, 4);
            this.SelectExistingRadioButton.Name = "SelectExistingRadioButton";
            this.SelectExistingRadioButton.Size = new System.Drawing.Size(124, 17);
            this.SelectExistingRadioButton.TabIndex = 7;
            this.SelectExistingRadioButton.TabStop = true;
            this.SelectExistingRadioButton.Text = "Select existing album";
            this.SelectExistingRadioButton.UseVisualStyleBackColor = false;
            this.SelectExistingRadioButton.CheckedChanged += new System.EventHandler(this.SelectExistingRadioButton_CheckedChanged);
            // 
            // CreateNewRadioButton
            // 
            this.CreateNewRadioButton.AutoSize = true;
            this.CreateNewRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.CreateNewRadioButton.Location = new System.Drawing.Point(12, 69);
            this.CreateNewRadioButton.Name = "CreateNewRadioButton";
            this.CreateNewRadioButton.Size = new System.Drawing.Size(110, 17);
            this.CreateNewRadioButton.TabIndex = 8;
            this.CreateNewRadioButton.TabStop = true;
            this.CreateNewRadioButton.Text = "Create new album";
            this.CreateNewRadioButton.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(29, 92);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(312, 103);
            this.panel1.TabIndex = 10;
            // 
            // SelectAlbumForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 247);
            this.ControlBox = false;
            this.Controls.Add(this.SelectExistingRadioButton);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.CreateNewRadioButton);
            this.Controls.Add(this.panel1);
            this.Name = "SelectAlbumForm";
            this.Text = "Select the Facebook album to use";
            this.Load += new System.EventHandler(this.SelectAlbumForm_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.CreateNewRadioButton, 0);
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.SelectExistingRadioButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public SelectAlbumForm(PhotoAlbums photoAlbums, string defaultAlbum, List<string> tags, int numOfImages)
        {
            InitializeComponent();
            m_photoAlbums = photoAlbums;
            m_defaultAlbum = defaultAlbum;
            m_tags = tags;
            m_numOfImages = numOfImages;
            comboBox1.SelectedValueChanged += new EventHandler(comboBox1_SelectedValueChanged);
        }

        /// <summary>
        /// Example: an album of 55 photos plus 6 new ones totals 61, over 60, so OK is disabled; 54
        /// plus 6 is 60 and OK is enabled. In new-album mode OK is left as it is.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBox1.Items.Count == 0)
            {
                this.OkButtonEnabled = false;
                return;
            }
            photos_getAlbums_responseAlbum theAlbum = (photos_getAlbums_responseAlbum)comboBox1.SelectedItem;
            // The selected album's room matters only when the photos go into it.
            if (theAlbum != null && !CreateNewRadioButton.Checked)
            {
                if (Convert.ToInt32(theAlbum.size) + m_numOfImages > 60)
                {
                    OkButtonEnabled = false;
                }
                else
                {
                    OkButtonEnabled = true;
                }
            }
        }

        public string AlbumId
        {
            get
            {
                return m_albumId;
            }
        }

        public string NewAlbumName
        {
            get
            {
                return m_newAlbumName;
            }
        }

        /// <summary>
        /// Existing mode stores the selected album's aid; otherwise the name is the checked panel
        /// button's text, or the typed text when that button is Other.
        /// </summary>
        protected override void OkButton_Click(object sender, EventArgs e)
        {
            if (this.SelectExistingRadioButton.Checked)
            {
                m_albumId = ((photos_getAlbums_responseAlbum)comboBox1.SelectedItem).aid;
            }
            else
            {
                foreach (RadioButton button in this.panel1.Controls)
                {
                    if (button.Checked)
                    {
                        if (button == m_FreetextRadioButton)
                        {
                            m_newAlbumName = m_freeText.Text;
                        }
                        else
                        {
                            m_newAlbumName = button.Text;
                        }
                        break;
                    }
                }
            }

            base.OkButton_Click(sender, e);
        }

        private void SelectAlbumForm_Load(object sender, EventArgs e)
        {
            BuildFormContents();
        }

        /// <summary>
        /// The drop-down is filled first because BuildcreateButtons skips tags named like its
        /// albums; the mode is set last because SelectExistingRadioButton_CheckedChanged reads the
        /// Other button and text box that BuildcreateButtons creates.
        /// </summary>
        private void BuildFormContents()
        {
            photos_getAlbums_responseAlbum[] albums = m_photoAlbums.GetAlbums();
            if (albums != null)
            {
                comboBox1.Items.AddRange(albums);
                if (!String.IsNullOrEmpty(m_defaultAlbum))
                {
                    foreach (photos_getAlbums_responseAlbum album in comboBox1.Items)
                    {
                        if (album.aid.CompareTo(m_defaultAlbum) == 0)
                        {
                            comboBox1.SelectedItem = album;
                            break;
                        }
                    }
                }
            }
            // With no default match the first album is used.
            if (comboBox1.SelectedItem == null && comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
            BuildcreateButtons();
            if (comboBox1.SelectedItem == null)
            {
                CreateNewRadioButton.Checked = true;
            }
            else
            {
                SelectExistingRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Panel buttons form their own radio group, apart from the two mode buttons on the form.
        /// Each sits one button-height below the last: starting at -20, 24-pixel buttons land at y
        /// 4, 28, 52.
        /// </summary>
        private void BuildcreateButtons()
        {
            int y = -20;

            RadioButton rbutton = null;

            if (m_tags != null && m_tags.Count > 0)
            {
                foreach (string tag in m_tags)
                {
                    // An album of the tag's name, not one whose name merely begins with it.
                    bool exists = false;
                    foreach (photos_getAlbums_responseAlbum album in comboBox1.Items)
                    {
                        exists = exists || string.Compare(album.name, tag, true) == 0;
                    }
                    if (!exists)
                    {
                        rbutton = new RadioButton();
                        rbutton.Text = tag;
                        rbutton.Location = new System.Drawing.Point(0, y = y + rbutton.Height);

                        rbutton.Width = panel1.ClientSize.Width - 20;
                        rbutton.Parent = panel1;
                        rbutton.Visible = true;
                    }
                }

            }

            m_FreetextRadioButton = new RadioButton();
            m_FreetextRadioButton.Text = "Other:";
            m_FreetextRadioButton.Location = new System.Drawing.Point(0, y = y + m_FreetextRadioButton.Height);
            m_FreetextRadioButton.Width = 70;
            m_FreetextRadioButton.Parent = panel1;
            m_FreetextRadioButton.Visible = true;
            m_FreetextRadioButton.CheckedChanged += new EventHandler(newRadioButton_CheckedChanged);

            m_freeText = new TextBox();
            // The text box shares Other's row and fills the panel width less the button's 70
            // pixels and a 20-pixel margin.
            m_freeText.Location = new System.Drawing.Point(m_FreetextRadioButton.Width+2, y);
                         
            m_freeText.Width = panel1.ClientSize.Width - 20 - m_FreetextRadioButton.Width;
            m_freeText.Parent = panel1;
            m_freeText.Visible = true;
            m_freeText.TextChanged += new EventHandler(newTextBox_TextChanged);


            // Setting Parent adds each control at the end, so index 0 is the first tag button, or
            // Other if every tag was skipped; if Other is checked here, its handler runs and needs
            // m_freeText created above.
            RadioButton firstButton = panel1.Controls[0] as RadioButton;

            firstButton.Checked = true;
            
        }

        /// <summary>
        /// In existing mode, no album or one over the limit makes OK unusable; in new mode OK is
        /// disabled only while Other is checked with empty text, so checking a tag button, which
        /// unchecks Other, enables it.
        /// </summary>
        private void newRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;

            bool albumUnusable = false;

            photos_getAlbums_responseAlbum theAlbum = (photos_getAlbums_responseAlbum)comboBox1.SelectedItem;
            // The selected album's room matters only when the photos go into it.
            if (theAlbum != null && !CreateNewRadioButton.Checked)
            {
                if (Convert.ToInt32(theAlbum.size) + m_numOfImages > 60)
                {
                    albumUnusable = true;
                }
                else
                {
                    albumUnusable = false;
                }
            }
            else if (SelectExistingRadioButton.Checked)
            {
                albumUnusable = true;
            }

            if (CreateNewRadioButton.Checked && button.Checked && m_freeText.TextLength == 0)
            {
                this.OkButtonEnabled = false;
            }
            else
            {
                if (albumUnusable == false)
                {
                    this.OkButtonEnabled = true;
                }
                else
                {
                    this.OkButtonEnabled = false;
                }
            }
        }

        /// <summary>
        /// Typing checks Other, running its handler first; the text length then decides OK, so
        /// clearing the box disables it.
        /// </summary>
        private void newTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (!m_FreetextRadioButton.Checked)
            {
                m_FreetextRadioButton.Checked = true;
            }
            if (textBox.TextLength > 0)
            {
                this.OkButtonEnabled = true;
            }
            else
            {
                this.OkButtonEnabled = false;
            }
        }

        /// <summary>
        /// Fires on both check and uncheck, since picking CreateNew unchecks this button; it
        /// enables only the active mode's controls, then recomputes OK through
        /// newRadioButton_CheckedChanged.
        /// </summary>
        private void SelectExistingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
           
            if (CreateNewRadioButton.Checked)
            {
                comboBox1.Enabled = false;
                panel1.Enabled = true;
            }
            else
            {
                comboBox1.Enabled = true;
                panel1.Enabled = false;
            }
            OkButtonEnabled = true;
            newRadioButton_CheckedChanged(m_FreetextRadioButton, new EventArgs());
        }
    }

}
