using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Panel with a tool strip in its header. Frame is the band kept free around the content:
    /// its top is the header, where the tool strip sits, and the docked content is laid out
    /// inside it. The header is painted with a vertical gradient from FirstColor to SecondColor.
    /// </summary>
    public class MyPhotoIndexPanel : Panel
    {
        private MyPhtoIndexToolStrip m_toolStrip = new MyPhtoIndexToolStrip();
        private Padding m_frame = Padding.Empty;
        private Color m_firstColor = Color.FromArgb(227, 239, 255);
        private Color m_secondColor = Color.FromArgb(175, 210, 255);

        public MyPhotoIndexPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            m_toolStrip.AutoSize = false;
            m_toolStrip.Dock = DockStyle.None;
            m_toolStrip.Location = Point.Empty;
            m_toolStrip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(m_toolStrip);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MyPhtoIndexToolStrip ToolStrip
        {
            get { return m_toolStrip; }
        }

        public Padding Frame
        {
            get { return m_frame; }
            set
            {
                m_frame = value;
                PerformLayout();
                Invalidate();
            }
        }

        public Color FirstColor
        {
            get { return m_firstColor; }
            set { m_firstColor = value; Invalidate(); }
        }

        public Color SecondColor
        {
            get { return m_secondColor; }
            set { m_secondColor = value; Invalidate(); }
        }

        /// <summary>
        /// The client area less the frame; docked children are laid out in it.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;
                return new Rectangle(rect.X + m_frame.Left, rect.Y + m_frame.Top,
                    System.Math.Max(0, rect.Width - m_frame.Horizontal), System.Math.Max(0, rect.Height - m_frame.Vertical));
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle header = new Rectangle(0, 0, ClientSize.Width, m_frame.Top);
            if (header.Width > 0 && header.Height > 0)
            {
                using (Brush brush = new LinearGradientBrush(header, m_firstColor, m_secondColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, header);
                }
            }
        }
    }
}
