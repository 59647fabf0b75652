using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    // Settings, language, help, update check, background processes (issue 11)
    public partial class Main
    {
        private void applicationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mnuLangEnglish_Click(object sender, EventArgs e)
        {
        }

        private void mnuLangHebrew_Click(object sender, EventArgs e)
        {
        }

        private void GoToHomePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void GotoForumsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
