/*
 * Shows a histogram for the single selected photo, or a notice picture when none or several are
 * selected. Two inputs trigger a redraw through DrawHistogram: a new selection arriving through
 * SelectionChanged, and a new histogram type chosen in the combo box. DrawHistogram hands a copy
 * of the photo's thumbnail to HistogramProcessor and displays the chart bitmap it returns. When
 * the user closes the window it is only hidden, and only CloseForm lets it close for real.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces;
using System.Collections.ObjectModel;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Plugins.Histogram
{
    class HistogramForm : AutoFadingForm    
    {
        /// <summary>
        /// Both notice pictures are reused on every redraw, so DrawHistogram never disposes them,
        /// only the charts it created.
        /// </summary>
        private Image m_mutipleimages_notice = MyPhotoIndex.Plugins.Histogram.Properties.Resources.multiple_images_notice;
        private Image m_no_image_notice = MyPhotoIndex.Plugins.Histogram.Properties.Resources.no_image_notice;
        private PictureBox pictureBox1;
        private IApplicationContext m_applicationContext;
        private ComboBox HistogramTypeComboBox;
        /// <summary>
        /// Set only by CloseForm; while false, OnClosing cancels every close and the form just
        /// hides.
        /// </summary>
        bool m_closing = false;
        private ReadOnlyCollection<int> m_selectedImages = null;

        #region Wireup
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.HistogramTypeComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(1, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(258, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // HistogramTypeComboBox
            // 
            this.HistogramTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HistogramTypeComboBox.FormattingEnabled = true;
            this.HistogramTypeComboBox.Location = new System.Drawing.Point(1, 106);
            this.HistogramTypeComboBox.Name = "HistogramTypeComboBox";
            this.HistogramTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.HistogramTypeComboBox.TabIndex = 3;
            // 
            // HistogramForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(260, 133);
            this.Controls.Add(this.HistogramTypeComboBox);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HistogramForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Histogram";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public HistogramForm(IApplicationContext applicationContext)
        {
            InitializeComponent();
            m_applicationContext = applicationContext;

            // The combo box lists the HistogramType values in declaration order, so SelectedValue
            // casts straight back to the enum in DrawHistogram.
            HistogramTypeComboBox.DataSource = Enum.GetValues(typeof(HistogramType));
            // Subscribed after DataSource is set, so the initial selection made by binding does
            // not trigger a draw during construction.
            HistogramTypeComboBox.SelectedIndexChanged += new EventHandler(HistogramTypeComboBox_SelectedIndexChanged);
        }

        void HistogramTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawHistogram();
        }

        public void CloseForm()
        {
            m_closing = true;
            Close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Hidden in both cases, so a user close looks like a close, and the plugin's menu item
            // becomes enabled again.
            Visible = false;
            if (!m_closing)
            {
                e.Cancel = true;
            }
        }

        internal void SelectionChanged(ReadOnlyCollection<int> selectedImages)
        {
            m_selectedImages = selectedImages;
            DrawHistogram();
        }

        private void DrawHistogram()
        {
            // The previous chart is disposed before it is replaced; the notice pictures are
            // skipped because they are kept for reuse.
            if (pictureBox1.Image != null)
            {
                if (pictureBox1.Image != m_mutipleimages_notice && pictureBox1.Image != m_no_image_notice)
                {
                    pictureBox1.Image.Dispose();
                }
                pictureBox1.Image = null;
            }
            // Only a single selected photo is drawn. Several photos or none (also before any
            // selection was passed in) show a notice instead.
            if (m_selectedImages != null && m_selectedImages.Count > 1)
            {
                pictureBox1.Image = m_mutipleimages_notice;
            }
            else if (m_selectedImages == null || m_selectedImages.Count == 0)
            {
                pictureBox1.Image = m_no_image_notice;
            }
            else if (m_selectedImages != null && m_selectedImages.Count > 0)
            {
                // Reached only when exactly one image is selected, so the first index is the whole
                // selection.
                int imageIndex = m_selectedImages[0];
                IImageData element = m_applicationContext.ImageCollection[imageIndex];

                HistogramProcessor calculator = new HistogramProcessor();
                // The chart is computed from a copy of the thumbnail, not from the full-size
                // photo.
                Image toCalculate = new Bitmap(element.Thumbnail);
                element.ThumbnailReferences++;
                element.ThumbnailReferences--;

                // setImage clones the bitmap again, so this copy can be disposed right after.
                calculator.setImage(toCalculate);
                toCalculate.Dispose();
                // The returned bitmap belongs to the picture box until the next redraw disposes
                // it.
                pictureBox1.Image = calculator.CalculateHistogram((HistogramType)HistogramTypeComboBox.SelectedValue);
                calculator.Dispose();
            }
        }
    }
}
