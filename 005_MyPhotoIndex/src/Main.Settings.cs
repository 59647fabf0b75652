using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Settings;
using MyPhotoIndex.VersionCheck;

namespace MyPhotoIndex
{
    // Settings, language, help, update check, background processes (issue 11)
    public partial class Main
    {
        private System.Windows.Forms.Timer m_processesTimer;
        private ProgressForm m_progressForm;
        private int m_listedProcesses;

        /// <summary>
        /// Gives the plug-ins their progress reporter, lets the status bar's progress bar follow
        /// the background processes and wires the update check.
        /// </summary>
        private void InitBackgroundProcesses()
        {
            ApplicationContext.Instance.ProcessProgress = new ActiveProcess();

            toolStripProgressBar1.Visible = false;
            toolStripProgressBar1.ProgressBar.Click += new EventHandler(toolStripProgressBar1_Click);
            m_processesTimer = new System.Windows.Forms.Timer(components);
            m_processesTimer.Interval = 500;
            m_processesTimer.Tick += new EventHandler(m_processesTimer_Tick);
            m_processesTimer.Start();

            checkForUpdatesToolStripMenuItem.Click += new EventHandler(checkForUpdatesToolStripMenuItem_Click);
        }

        #region Settings
        private void applicationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ApplicationSettingsForm form = new ApplicationSettingsForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    RestoreLayout();
                }
            }
        }
        #endregion

        #region Language
        private void mnuLangEnglish_Click(object sender, EventArgs e)
        {
            SetLanguage("en");
        }

        private void mnuLangHebrew_Click(object sender, EventArgs e)
        {
            SetLanguage("he");
        }

        /// <summary>
        /// Keeps the choice for the next start, and shows the window and its menus in the
        /// language now.
        /// </summary>
        private void SetLanguage(string language)
        {
            ApplicationSettings.Default.Language = language;
            ApplicationSettings.Default.Save();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);

            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
            resources.ApplyResources(this, "$this");
            ApplyResources(resources, menuStrip1.Items);
        }

        private static void ApplyResources(ComponentResourceManager resources, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                resources.ApplyResources(item, item.Name);
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    ApplyResources(resources, menuItem.DropDownItems);
                }
            }
        }
        #endregion

        #region Help
        private void GoToHomePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(HOST_OPENER, MyPhotoIndex.Resources.Resources.WebSiteUrl);
        }

        private void GotoForumsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(HOST_OPENER, MyPhotoIndex.Resources.Resources.WebSiteUrl);
        }

        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(HOST_OPENER, MyPhotoIndex.Resources.Resources.WebSiteUrl);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string applicationName = MyPhotoIndex.Resources.Resources.ApplicationName;
            ApplicationAlert.Show(applicationName + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString(), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region Update check
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VersionChecker checker = new VersionChecker();
            checker.VersionCheckResponseEvent += new EventHandler<VersionCheckerEventArgs>(checker_VersionCheckResponseEvent);
            checker.CheckForNewerVersionAsync(this);
        }

        /// <summary>
        /// The answer comes on a pool thread; the window shows it on its own.
        /// </summary>
        void checker_VersionCheckResponseEvent(object sender, VersionCheckerEventArgs e)
        {
            BeginInvoke(new EventHandler<VersionCheckerEventArgs>(ShowVersionCheckResponse), sender, e);
        }

        private void ShowVersionCheckResponse(object sender, VersionCheckerEventArgs e)
        {
            string applicationName = MyPhotoIndex.Resources.Resources.ApplicationName;
            if (e.NewVersionExists == true)
            {
                // The service tells no download size.
                string message = String.Format(MyPhotoIndex.Resources.Resources.UpdateIsAvailable, e.ProgramInfo.NewVersion, string.Empty);
                if (ApplicationAlert.Show(message, applicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process.Start(HOST_OPENER, e.ProgramInfo.DownloadUrl);
                }
            }
            else if (e.ProgramInfo != null)
            {
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.NoUpdtatesAvailable, applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.CouldNotObtainUpdateInfo, applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Background processes
        /// <summary>
        /// The progress bar shows the first running process and tells how many run; the list
        /// above it is rebuilt when their number changes.
        /// </summary>
        void m_processesTimer_Tick(object sender, EventArgs e)
        {
            int count = ActiveProcesses.Count;
            toolStripProgressBar1.Visible = (count > 0);
            toolStripProgressBar1.ToolTipText = String.Format(MyPhotoIndex.Resources.Resources.NumberOfBackgroundProcs, count);
            foreach (ActiveProcess process in Singleton<ActiveProcesses>.Instance)
            {
                toolStripProgressBar1.Style = (process.IsInfinite ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous);
                toolStripProgressBar1.Maximum = process.Maximum;
                toolStripProgressBar1.Value = process.Value;
                break;
            }

            if (m_progressForm != null && m_progressForm.Visible == true)
            {
                if (count == 0)
                {
                    m_progressForm.Hide();
                }
                else if (count != m_listedProcesses)
                {
                    ShowProgressForm();
                }
            }
        }

        /// <summary>
        /// Opens the list of the running processes above the progress bar, or closes it.
        /// </summary>
        void toolStripProgressBar1_Click(object sender, EventArgs e)
        {
            if (m_progressForm != null && m_progressForm.Visible == true)
            {
                m_progressForm.Hide();
                return;
            }

            if (m_progressForm == null)
            {
                m_progressForm = new ProgressForm();
            }
            m_progressForm.Show(this);
            ShowProgressForm();
        }

        private void ShowProgressForm()
        {
            m_listedProcesses = ActiveProcesses.Count;
            m_progressForm.Refresh();
            Rectangle bounds = toolStripProgressBar1.Bounds;
            Point corner = statusStrip1.PointToScreen(new Point(bounds.Left, bounds.Top));
            m_progressForm.Location = new Point(corner.X, corner.Y - m_progressForm.Height);
        }
        #endregion
    }
}
