using System;
using System.Drawing;
using System.Windows.Forms;
using MyPhotoIndex.Utilities.FileSearch;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Runs a FilesSearch while it is shown, with the folder being searched,
    /// the number of files found and a Stop button, and closes itself when the search ends.
    /// </summary>
    public class FilesSearchForm : Form
    {
        private FilesSearch m_filesSearch;
        private Label m_folderLabel = new Label();
        private Label m_countLabel = new Label();
        private ColorProgressBar m_progressBar = new ColorProgressBar();
        private Button m_stopButton = new Button();

        public FilesSearchForm(FilesSearch filesSearch)
        {
            m_filesSearch = filesSearch;

            SuspendLayout();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.White;
            ClientSize = new Size(360, 80);
            Text = "Search";

            m_folderLabel.Bounds = new Rectangle(8, 8, 344, 16);
            m_folderLabel.AutoEllipsis = true;

            m_countLabel.Bounds = new Rectangle(8, 28, 344, 16);

            m_progressBar.Bounds = new Rectangle(8, 52, 264, 18);
            m_progressBar.Office2007Style = true;
            m_progressBar.Style = ProgressBarStyle.Marquee;

            m_stopButton.Bounds = new Rectangle(280, 49, 72, 24);
            m_stopButton.Text = "Stop";
            m_stopButton.Click += new EventHandler(m_stopButton_Click);

            Controls.AddRange(new Control[] { m_folderLabel, m_countLabel, m_progressBar, m_stopButton });
            ResumeLayout(false);

            m_filesSearch.FilesSearchEvent += new EventHandler<FileSearchEventAgs>(m_filesSearch_FilesSearchEvent);
        }

        /// <summary>
        /// The search runs once the form shows, on this thread, so FilesSearchEvent handlers may
        /// touch controls; the form keeps answering (Stop) between the files found.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BeginInvoke(new MethodInvoker(RunSearch));
        }

        private void RunSearch()
        {
            try
            {
                m_filesSearch.Search();
            }
            finally
            {
                m_filesSearch.FilesSearchEvent -= new EventHandler<FileSearchEventAgs>(m_filesSearch_FilesSearchEvent);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        void m_filesSearch_FilesSearchEvent(object sender, FileSearchEventAgs e)
        {
            m_folderLabel.Text = e.CurrentFolder;
            m_countLabel.Text = e.FilesFound.ToString();
            Application.DoEvents();
        }

        void m_stopButton_Click(object sender, EventArgs e)
        {
            m_stopButton.Enabled = false;
            m_filesSearch.Stop();
        }
    }
}
