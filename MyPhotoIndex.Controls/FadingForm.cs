/*
 * Fades the form in with a timer after it loads, and fades it out inside FormClosing before the
 * window goes away. Both fades move Opacity by a tenth at a time, about every 20 ms.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Form that fades in when it is shown and fades out when it closes.
    /// </summary>
    public class FadingForm : Form
    {
        private const int ms_fadeSteps = 10;
        private System.Windows.Forms.Timer m_fadeInTimer = new System.Windows.Forms.Timer();

        public FadingForm()
        {
            m_fadeInTimer.Interval = 20;
            m_fadeInTimer.Tick += new EventHandler(m_fadeInTimer_Tick);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Set before the base OnLoad so the window first appears fully transparent.
            Opacity = 0;
            m_fadeInTimer.Start();
            base.OnLoad(e);
        }

        void m_fadeInTimer_Tick(object sender, EventArgs e)
        {
            if (Opacity >= 1)
            {
                m_fadeInTimer.Stop();
                return;
            }
            Opacity = Math.Min(1.0, Opacity + 1.0 / ms_fadeSteps);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base runs first so FormClosing handlers can cancel; a cancelled close leaves the
            // form as it is.
            base.OnFormClosing(e);
            if (e.Cancel)
            {
                return;
            }

            m_fadeInTimer.Stop();
            // Blocks the UI thread until the form is invisible: from full opacity, ten steps of 20
            // ms take about 200 ms.
            while (Opacity > 0)
            {
                Opacity = Math.Max(0, Opacity - 1.0 / ms_fadeSteps);
                Thread.Sleep(20);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_fadeInTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
