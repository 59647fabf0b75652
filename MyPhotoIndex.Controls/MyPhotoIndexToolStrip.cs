/*
 * Gives a tool strip a custom look, drawn entirely in its background paint: a vertical gradient
 * between two settable colors, a white outline, a dark line near the bottom and shaded inner side
 * edges. The grip is hidden at construction. A separate professional-renderer subclass draws no
 * tool strip border and passes its background calls to the base renderer.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MyPhotoIndex.Utilities;

#endregion

namespace MyPhotoIndex.Controls
{
    public class MyPhtoIndexToolStrip : ToolStrip
    {
        /// <summary>
        /// Top color of the vertical gradient, with m_secondColor as the bottom color. The setters
        /// do not invalidate, so a new color shows only at the next background paint.
        /// </summary>
        private Color m_firstColor = Color.FromArgb(227, 239, 255);
        private Color m_secondColor = Color.FromArgb(175, 210, 255);

        public MyPhtoIndexToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
        }

        [Category("CView"), Description("ToolStrip")]
        public Color FirstColor
        {
            get { return m_firstColor; }
            set { m_firstColor = value; }
        }

        [Description("second Color"), Category("ToolStrip")]
        public Color SecondColor
        {
            get { return m_secondColor; }
            set { m_secondColor = value; }
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }


        /// <summary>
        /// The base method is not called, so everything drawn below forms the whole background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Rectangle rc = ClientRectangle;
            using (LinearGradientBrush brush = new LinearGradientBrush(rc, m_firstColor, m_secondColor,
                                                                       LinearGradientMode.Vertical))
            {
                pevent.Graphics.FillRectangle(brush, rc);
            }

            // Pens.White is a shared system pen, so it is not disposed. The next four lines
            // outline the top, left, right and bottom edges, and the right edge sits at Width - 1
            // because the last visible column is one less than the width.
            Pen shinePen = Pens.White;
            Point pnt = new Point(rc.X, rc.Y);
            Point pnt2 = new Point(rc.Width, rc.Y);
            pevent.Graphics.DrawLine(shinePen, pnt, pnt2); //1

            pnt = new Point(rc.X, rc.Y);
            pnt2 = new Point(rc.X, rc.Bottom);
            pevent.Graphics.DrawLine(shinePen, pnt, pnt2); //1

            pnt = new Point(rc.Width - 1, rc.Y);
            pnt2 = new Point(rc.Width - 1, rc.Bottom);
            pevent.Graphics.DrawLine(shinePen, pnt, pnt2); //1

            pnt = new Point(rc.X + 1, rc.Bottom - 1);
            pnt2 = new Point(rc.Width, rc.Bottom - 1);
            pevent.Graphics.DrawLine(shinePen, pnt, pnt2); //1

            // The dark line sits one pixel above the white bottom line and one pixel inside each
            // side. For a strip 25 high, rc.Bottom is 25, so the white line lands at y 24 and the
            // dark line at y 23.
            using (Pen p = new Pen(Color.FromArgb(108, 131, 158)))
            {
                pnt = new Point(rc.X + 1, rc.Bottom - 2);
                pnt2 = new Point(rc.Width - 2, rc.Bottom - 2);
                pevent.Graphics.DrawLine(p, pnt, pnt2); //2
            }

            using (Pen p = new Pen(Color.FromArgb(108, 131, 158)))
            {
                pnt = new Point(rc.X + 1, rc.Bottom - 2);
                pnt2 = new Point(rc.Width - 2, rc.Bottom - 2);
                pevent.Graphics.DrawLine(p, pnt, pnt2); //2
            }

            Color startcolor = Color.FromArgb(221, 235, 252);
            Color endcolor = Color.FromArgb(108, 131, 158);

            // The pen takes its color from a gradient laid over the whole client area, so each
            // side line shades from light at the top to the dark border color at the bottom. Both
            // lines lie one pixel inside the white edges and run from y 1 to Bottom - 2.
            using (LinearGradientBrush gradient = new LinearGradientBrush(rc, startcolor, endcolor,
                                                                          LinearGradientMode.Vertical))
            {
                using (Pen pp = new Pen(gradient))
                {
                    pnt = new Point(rc.X + 1, rc.Y + 1);
                    pnt2 = new Point(rc.X + 1, rc.Bottom - 2);
                    pevent.Graphics.DrawLine(pp, pnt, pnt2); //3
                    pnt = new Point(rc.Width - 2, rc.Y + 1);
                    pnt2 = new Point(rc.Width - 2, rc.Bottom - 2);
                    pevent.Graphics.DrawLine(pp, pnt, pnt2); //4
                }
            }
        }
    }


    /// <summary>
    /// Professional renderer that leaves out the tool strip border and keeps the base behaviour for
    /// the strip and panel backgrounds.
    /// </summary>
    internal class MyRenderer : ToolStripProfessionalRenderer
    {
        public MyRenderer()
        {
        }


        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }


        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);
        }

        protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
        {
            base.OnRenderToolStripPanelBackground(e);
        }
    }
}
