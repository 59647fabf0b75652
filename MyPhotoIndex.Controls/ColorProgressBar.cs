/*
 * Paints the whole bar itself in OnPaint: the background, then the filled part, then the border,
 * then the text, each over the one before. Setting any look property or Value invalidates the
 * control, so the next paint picks the change up. The setters keep Value and Maximum in range, so
 * painting can divide by Maximum once it is above zero. In Marquee style a timer moves a
 * quarter-width block back and forth and repaints on each tick. In the other styles the fill width
 * is Value's share of the inner width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Progress bar painted in its own colours: a border, a background (with an optional gradient)
    /// and the filled part (FullColor, with an optional gradient to FullGradientColor). Marquee
    /// style runs a block back and forth; ShowPercent writes the percentage, or Text when set.
    /// </summary>
    public class ColorProgressBar : Control
    {
        /// <summary>
        /// Never below zero; a Maximum of zero paints an empty bar and 0%.
        /// </summary>
        private int m_maximum = 100;
        private int m_value;
        private bool m_gradient = true;
        private bool m_flat;
        private bool m_office2007Style;
        private bool m_showPercent;
        private int m_borderWidth = 1;
        private Color m_borderColor = Color.FromArgb(108, 131, 158);
        private Color m_backgroundGradientColor = Color.FromArgb(221, 235, 252);
        private Color m_fullColor = Color.FromArgb(124, 212, 124);
        private Color m_fullGradientColor = Color.FromArgb(40, 140, 40);
        private ProgressBarStyle m_style = ProgressBarStyle.Continuous;
        private string m_toolTipText;
        private ToolTip m_toolTip;
        /// <summary>
        /// Runs only while Style is Marquee, because the Style setter switches it on and off; it
        /// moves the block every 30 ms.
        /// </summary>
        private Timer m_marqueeTimer = new Timer();
        /// <summary>
        /// Left edge of the marquee block; m_marqueeStep changes sign at each end, so the block
        /// bounces.
        /// </summary>
        private int m_marqueePosition;
        private int m_marqueeStep = 4;

        public ColorProgressBar()
        {
            // UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, the double buffer
            // keeps repaints from flickering, and ResizeRedraw repaints the whole bar when its
            // size changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.White;
            m_marqueeTimer.Interval = 30;
            m_marqueeTimer.Tick += new EventHandler(m_marqueeTimer_Tick);
        }

        public int Maximum
        {
            get { return m_maximum; }
            // Lowering the maximum pulls Value down with it: with Value 80, setting Maximum to 50
            // leaves Value at 50.
            set { m_maximum = Math.Max(0, value); m_value = Math.Min(m_value, m_maximum); Invalidate(); }
        }

        public int Value
        {
            get { return m_value; }
            // Clamped into 0..Maximum: with Maximum 100, 150 becomes 100 and -5 becomes 0.
            set { m_value = Math.Max(0, Math.Min(m_maximum, value)); Invalidate(); }
        }

        public ProgressBarStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                m_marqueeTimer.Enabled = (m_style == ProgressBarStyle.Marquee);
                Invalidate();
            }
        }

        public bool Gradient
        {
            get { return m_gradient; }
            set { m_gradient = value; Invalidate(); }
        }

        /// <summary>
        /// Flat draws the filled part without its light top line.
        /// </summary>
        public bool Flat
        {
            get { return m_flat; }
            set { m_flat = value; Invalidate(); }
        }

        /// <summary>
        /// The blue-grey look of the program's other controls, replacing the set colours.
        /// </summary>
        public bool Office2007Style
        {
            get { return m_office2007Style; }
            set { m_office2007Style = value; Invalidate(); }
        }

        public bool ShowPercent
        {
            get { return m_showPercent; }
            set { m_showPercent = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get { return m_borderWidth; }
            set { m_borderWidth = Math.Max(0, value); Invalidate(); }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        public Color BackgroundGradientColor
        {
            get { return m_backgroundGradientColor; }
            set { m_backgroundGradientColor = value; Invalidate(); }
        }

        public Color FullColor
        {
            get { return m_fullColor; }
            set { m_fullColor = value; Invalidate(); }
        }

        public Color FullGradientColor
        {
            get { return m_fullGradientColor; }
            set { m_fullGradientColor = value; Invalidate(); }
        }

        [DefaultValue(null)]
        public string ToolTip
        {
            get { return m_toolTipText; }
            set
            {
                m_toolTipText = value;
                // The tool tip is built the first time text is set, and it is disposed with the
                // control.
                if (m_toolTip == null)
                {
                    m_toolTip = new ToolTip();
                }
                m_toolTip.SetToolTip(this, value);
            }
        }

        void m_marqueeTimer_Tick(object sender, EventArgs e)
        {
            // The same quarter of the width that the paint uses for the block, at least 1 so a
            // very narrow bar still has a block.
            int blockWidth = Math.Max(1, Width / 4);
            m_marqueePosition += m_marqueeStep;
            // Turns round when the block's right edge reaches the width or its left edge gets back
            // to zero: with Width 200 the block is 50 wide and, moving by 4, turns at position
            // 152.
            if (m_marqueePosition + blockWidth >= Width || m_marqueePosition <= 0)
            {
                m_marqueeStep = -m_marqueeStep;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            // A zero-size control has nothing to draw, and a gradient brush cannot be made over an
            // empty rectangle.
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            // Office2007Style replaces all five colours, BackColor included, with fixed ones; the
            // set colours are kept for when it is turned off.
            Color backColor = m_office2007Style ? Color.White : BackColor;
            Color backGradient = m_office2007Style ? Color.FromArgb(221, 235, 252) : m_backgroundGradientColor;
            Color full = m_office2007Style ? Color.FromArgb(171, 191, 216) : m_fullColor;
            Color fullGradient = m_office2007Style ? Color.FromArgb(108, 131, 158) : m_fullGradientColor;
            Color border = m_office2007Style ? Color.FromArgb(79, 94, 113) : m_borderColor;

            using (Brush brush = m_gradient ? (Brush)new LinearGradientBrush(rect, backColor, backGradient, LinearGradientMode.Vertical) : new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(brush, rect);
            }

            // The fill stays inside the border: with a bar 200 wide and BorderWidth 1, the inner
            // width is 198.
            Rectangle inner = Rectangle.Inflate(rect, -m_borderWidth, -m_borderWidth);
            Rectangle fill = inner;
            if (m_style == ProgressBarStyle.Marquee)
            {
                // The block's left edge is held between the inner left and the point where the
                // block just fits, because the timer moves it against the full Width and not the
                // inner one.
                fill.X = inner.X + Math.Max(0, Math.Min(m_marqueePosition, inner.Width - inner.Width / 4));
                fill.Width = inner.Width / 4;
            }
            else
            {
                // Computed in long so that width times value cannot overflow: an inner width of
                // 198 at Value 30 of 100 gives 5940 / 100, truncated to 59 pixels.
                fill.Width = (m_maximum > 0) ? (int)((long)inner.Width * m_value / m_maximum) : 0;
            }

            // An empty fill, at Value 0 or on a very short bar, draws nothing, which also keeps
            // the gradient brush off an empty rectangle.
            if (fill.Width > 0 && fill.Height > 0)
            {
                using (Brush brush = m_gradient ? (Brush)new LinearGradientBrush(fill, full, fullGradient, LinearGradientMode.Vertical) : new SolidBrush(full))
                {
                    e.Graphics.FillRectangle(brush, fill);
                }
                if (!m_flat)
                {
                    e.Graphics.DrawLine(Pens.White, fill.Left, fill.Top, fill.Right - 1, fill.Top);
                }
            }

            if (m_borderWidth > 0)
            {
                using (Pen pen = new Pen(border, m_borderWidth))
                {
                    // Inset keeps a wide pen inside the control, and the minus one keeps the right
                    // and bottom edges within the client area.
                    pen.Alignment = PenAlignment.Inset;
                    e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                }
            }

            string text = Text;
            // Text set on the control wins; the percentage shows only when Text is empty,
            // ShowPercent is on and the bar is not in Marquee style.
            if (string.IsNullOrEmpty(text) && m_showPercent && m_style != ProgressBarStyle.Marquee)
            {
                // Worked in long as well: Value 30 of Maximum 80 gives 3000 / 80, written as 37%.
                text = ((m_maximum > 0) ? (int)((long)m_value * 100 / m_maximum) : 0) + "%";
            }
            if (!string.IsNullOrEmpty(text))
            {
                TextRenderer.DrawText(e.Graphics, text, Font, rect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_marqueeTimer.Dispose();
                // The tool tip exists only if ToolTip was ever set.
                if (m_toolTip != null)
                {
                    m_toolTip.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
