using System;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Tool window that fades to half opacity while the mouse is away from it and comes back to
    /// full opacity when the mouse is over it.
    /// </summary>
    public class AutoFadingForm : Form
    {
        private const double ms_fadedOpacity = 0.5;
        private const double ms_fadeStep = 0.1;
        private Timer m_fadeTimer = new Timer();

        public AutoFadingForm()
        {
            m_fadeTimer.Interval = 50;
            m_fadeTimer.Tick += new EventHandler(m_fadeTimer_Tick);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            m_fadeTimer.Enabled = Visible;
            base.OnVisibleChanged(e);
        }

        void m_fadeTimer_Tick(object sender, EventArgs e)
        {
            double target = Bounds.Contains(Cursor.Position) ? 1.0 : ms_fadedOpacity;
            if (Opacity < target)
            {
                Opacity = Math.Min(target, Opacity + ms_fadeStep);
            }
            else if (Opacity > target)
            {
                Opacity = Math.Max(target, Opacity - ms_fadeStep);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_fadeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
