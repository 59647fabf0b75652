using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Split container whose splitter is painted as a gradient bar with a grip in its middle.
    /// TopMargin and BottomMargin keep the painting off the strips at the top and bottom where
    /// the neighbouring panels draw their own headers and borders.
    /// </summary>
    public class MyPhotoIndexSplitContainer : SplitContainer
    {
        private int m_topMargin;
        private int m_bottomMargin;

        public MyPhotoIndexSplitContainer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int TopMargin
        {
            get { return m_topMargin; }
            set { m_topMargin = value; Invalidate(); }
        }

        public int BottomMargin
        {
            get { return m_bottomMargin; }
            set { m_bottomMargin = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = SplitterRectangle;
            if (Orientation == Orientation.Vertical)
            {
                rect.Y += m_topMargin;
                rect.Height -= m_topMargin + m_bottomMargin;
            }
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            LinearGradientMode mode = (Orientation == Orientation.Vertical) ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
            using (Brush brush = new LinearGradientBrush(rect, Color.FromArgb(222, 236, 253), Color.FromArgb(171, 191, 216), mode))
            {
                e.Graphics.FillRectangle(brush, rect);
            }

            Image grip = Resources.Resources.horisplitGrip;
            Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            if (Orientation == Orientation.Vertical)
            {
                e.Graphics.DrawImage(grip, rect.X, center.Y - grip.Height / 2, rect.Width, grip.Height);
            }
            else
            {
                e.Graphics.DrawImage(grip, center.X - grip.Width / 2, rect.Y, grip.Width, rect.Height);
            }
        }
    }
}
