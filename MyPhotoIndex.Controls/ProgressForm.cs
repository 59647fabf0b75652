using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Small borderless progress window shown by AsyncProgressForm on its own thread: the caption
    /// with its icon, the current step's description and image, the bar, and a Stop button that
    /// asks the work to stop.
    /// </summary>
    public class ProgressForm : Form
    {
        private PictureBox m_iconBox = new PictureBox();
        private Label m_captionLabel = new Label();
        private PictureBox m_stepImageBox = new PictureBox();
        private Label m_descriptionLabel = new Label();
        private ColorProgressBar m_progressBar = new ColorProgressBar();
        private Button m_stopButton = new Button();
        private bool m_stop;

        /// <summary>
        /// Raised once the window is on screen.
        /// </summary>
        public event EventHandler<EventArgs> FormVisibleEvent;

        public ProgressForm(string caption, Image icon, int maximum)
        {
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            ShowIcon = false;
            BackColor = Color.White;
            ClientSize = new Size(360, 96);
            Text = caption;

            m_iconBox.Bounds = new Rectangle(8, 8, 32, 32);
            m_iconBox.SizeMode = PictureBoxSizeMode.Zoom;
            m_iconBox.Image = icon;

            m_captionLabel.Bounds = new Rectangle(48, 8, 304, 16);
            m_captionLabel.Font = new Font(Font, FontStyle.Bold);
            m_captionLabel.Text = caption;

            m_stepImageBox.Bounds = new Rectangle(48, 28, 16, 16);
            m_stepImageBox.SizeMode = PictureBoxSizeMode.Zoom;

            m_descriptionLabel.Bounds = new Rectangle(68, 28, 284, 16);
            m_descriptionLabel.AutoEllipsis = true;

            m_progressBar.Bounds = new Rectangle(8, 52, 264, 18);
            m_progressBar.Office2007Style = true;
            m_progressBar.ShowPercent = true;
            m_progressBar.Maximum = maximum;

            m_stopButton.Bounds = new Rectangle(280, 49, 72, 24);
            m_stopButton.Text = "Stop";
            m_stopButton.Click += new EventHandler(m_stopButton_Click);

            Controls.AddRange(new Control[] { m_iconBox, m_captionLabel, m_stepImageBox, m_descriptionLabel, m_progressBar, m_stopButton });
            ResumeLayout(false);
        }

        void m_stopButton_Click(object sender, EventArgs e)
        {
            m_stop = true;
            m_stopButton.Enabled = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (FormVisibleEvent != null)
            {
                FormVisibleEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// True once the user has pressed Stop.
        /// </summary>
        public bool Stop
        {
            get { return m_stop; }
        }

        public void SetMaximum(int maximum)
        {
            m_progressBar.Maximum = maximum;
        }

        public void SetValue(int value)
        {
            m_progressBar.Value = value;
        }

        public void Increment()
        {
            m_progressBar.Value = m_progressBar.Value + 1;
        }

        public void Increment(string description, Image image)
        {
            m_descriptionLabel.Text = description;
            m_stepImageBox.Image = image;
            Increment();
        }

        /// <summary>
        /// For work of unknown length: the bar runs back and forth instead of filling.
        /// </summary>
        public void MakeInfinite()
        {
            m_progressBar.Style = ProgressBarStyle.Marquee;
        }
    }
}
