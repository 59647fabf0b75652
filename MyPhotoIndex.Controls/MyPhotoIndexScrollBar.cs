/*
 * Draws a vertical scroll bar from resource images and turns mouse input into changes of Value.
 * The arrow, track and thumb rectangles are worked out on each call from Width, Height, the range
 * and LargeChange, so painting and hit testing always agree. Every change to Value, whether from
 * the mouse or from the Minimum and Maximum setters, goes through the Value setter, which clamps
 * it and raises ValueChanged. OnMouseDown starts a drag, OnMouseMove follows it and OnMouseUp ends
 * it, sharing m_dragging and m_dragOffset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Vertical scroll bar drawn with the program's images: arrow buttons at both ends that step
    /// by SmallChange, a track that pages by LargeChange, and a thumb to drag. Value stays between
    /// Minimum and Maximum; ValueChanged is raised on every change.
    /// </summary>
    public class MyPhotoIndexScrollBar : Control
    {
        private int m_minimum;
        private int m_maximum;
        private int m_value;
        private int m_smallChange = 1;
        private int m_largeChange = 10;
        /// <summary>
        /// True while the thumb is drawn with its highlighted images; it is set when the mouse is
        /// over the thumb or dragging it.
        /// </summary>
        private bool m_thumbHot;
        private bool m_dragging;
        /// <summary>
        /// Distance from the thumb's top to the point where it was pressed, so the thumb does not
        /// jump to put its top under the mouse.
        /// </summary>
        private int m_dragOffset;

        public event EventHandler ValueChanged;

        public MyPhotoIndexScrollBar()
        {
            // With UserPaint and AllPaintingInWmPaint set, OnPaint draws the whole bar, arrows and
            // thumb included.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // Not selectable, so a click on the bar does not take focus from the control it
            // scrolls.
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.FromArgb(236, 240, 246);
            // The width also sets the arrow size, because both arrow rectangles are squares of
            // side Width.
            Width = 16;
        }

        public int Minimum
        {
            get { return m_minimum; }
            // Assigning the current value again clamps it into the new range, which can raise
            // ValueChanged.
            set { m_minimum = value; Value = m_value; Invalidate(); }
        }

        public int Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; Value = m_value; Invalidate(); }
        }

        public int SmallChange
        {
            get { return m_smallChange; }
            set { m_smallChange = value; }
        }

        public int LargeChange
        {
            get { return m_largeChange; }
            set { m_largeChange = value; Invalidate(); }
        }

        public int Value
        {
            get { return m_value; }
            set
            {
                // The upper bound is the larger of Minimum and Maximum, so an inverted range pins
                // Value to Minimum. With Minimum 0 and Maximum 5, 8 becomes 5 and -3 becomes 0.
                int newValue = Math.Max(m_minimum, Math.Min(Math.Max(m_minimum, m_maximum), value));
                // An unchanged value neither repaints nor raises ValueChanged, so handlers that
                // set Value again do not loop.
                if (newValue == m_value)
                {
                    return;
                }
                m_value = newValue;
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private Rectangle TopArrowRectangle
        {
            get { return new Rectangle(0, 0, Width, Width); }
        }

        private Rectangle BottomArrowRectangle
        {
            get { return new Rectangle(0, Height - Width, Width, Width); }
        }

        private Rectangle TrackRectangle
        {
            // The space between the two arrows; its height is 0 when the bar is shorter than both
            // arrows together.
            get { return new Rectangle(0, Width, Width, Math.Max(0, Height - 2 * Width)); }
        }

        /// <summary>
        /// The thumb's share of the track is the page (LargeChange) over the whole range plus the
        /// page; it is never shorter than the bar is wide.
        /// </summary>
        private Rectangle ThumbRectangle
        {
            get
            {
                Rectangle track = TrackRectangle;
                int range = m_maximum - m_minimum;
                if (range <= 0)
                {
                    return Rectangle.Empty;
                }
                // For example, a 200-pixel track with LargeChange 2 and range 3 gives 200 * 2 / 5
                // = 80 pixels. The long arithmetic keeps the product from overflowing.
                int height = Math.Max(Width, (int)((long)track.Height * m_largeChange / (range + m_largeChange)));
                height = Math.Min(height, track.Height);
                // The free space above the thumb grows in proportion to Value: with the numbers
                // above, Value 1 gives (200 - 80) * 1 / 3 = 40 pixels below the track top.
                int top = track.Top + (int)((long)(track.Height - height) * (m_value - m_minimum) / range);
                return new Rectangle(0, top, Width, height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // An empty range draws the bar disabled, with plain arrows and no thumb.
            bool enabled = Enabled && m_maximum > m_minimum;
            g.DrawImage(enabled ? Resources.Resources.ScrollBar_TopArrow : Resources.Resources.ScrollBar_TopArrow_no_highlight, TopArrowRectangle);
            g.DrawImage(enabled ? Resources.Resources.ScrollBar_BottomArrow : Resources.Resources.scrollBar_BottomArrow_no_highlight, BottomArrowRectangle);

            Rectangle thumb = ThumbRectangle;
            if (!enabled || thumb.IsEmpty)
            {
                return;
            }

            Image top = m_thumbHot ? Resources.Resources.ScrollBar_thumbTop_hl : Resources.Resources.ScrollBar_thumbTop;
            Image span = m_thumbHot ? Resources.Resources.ScrollBar_thumbSpan_hl : Resources.Resources.ScrollBar_thumbSpan;
            Image bottom = m_thumbHot ? Resources.Resources.ScrollBar_thumbBottom_hl : Resources.Resources.ScrollBar_thumbBottom;
            Image grip = m_thumbHot ? Resources.Resources.ScrollBar_thumb_hl : Resources.Resources.ScrollBar_thumb;
            // Each end image is at most half the thumb high, so on a short thumb the top and
            // bottom ends do not overlap.
            int endHeight = Math.Min(top.Height, thumb.Height / 2);
            g.DrawImage(span, thumb);
            g.DrawImage(top, thumb.X, thumb.Y, thumb.Width, endHeight);
            g.DrawImage(bottom, thumb.X, thumb.Bottom - endHeight, thumb.Width, endHeight);
            // The grip is drawn only when space is left between the two ends.
            int gripHeight = Math.Min(grip.Height, thumb.Height - 2 * endHeight);
            if (gripHeight > 0)
            {
                g.DrawImage(grip, thumb.X, thumb.Y + (thumb.Height - gripHeight) / 2, thumb.Width, gripHeight);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Rectangle thumb = ThumbRectangle;
            // Arrows are tested first, then the thumb, and a press anywhere else on the track
            // pages.
            if (TopArrowRectangle.Contains(e.Location))
            {
                Value -= m_smallChange;
            }
            else if (BottomArrowRectangle.Contains(e.Location))
            {
                Value += m_smallChange;
            }
            else if (thumb.Contains(e.Location))
            {
                m_dragging = true;
                m_dragOffset = e.Y - thumb.Top;
            }
            else if (!thumb.IsEmpty)
            {
                // Pages one LargeChange toward the press: up when it is above the thumb, down
                // otherwise.
                Value += (e.Y < thumb.Top) ? -m_largeChange : m_largeChange;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle thumb = ThumbRectangle;
            if (m_dragging)
            {
                // The inverse of ThumbRectangle: the thumb's top within the free track space maps
                // back to a value. With 120 free pixels, range 3 and top 40, Value becomes 0 +
                // round(40 * 3 / 120) = 1. The Value setter clamps drags past either end.
                int free = TrackRectangle.Height - thumb.Height;
                if (free > 0)
                {
                    int top = e.Y - m_dragOffset - TrackRectangle.Top;
                    Value = m_minimum + (int)Math.Round((double)top * (m_maximum - m_minimum) / free);
                }
            }

            // The thumb stays highlighted during a drag even when the mouse leaves it.
            bool hot = m_dragging || thumb.Contains(e.Location);
            if (hot != m_thumbHot)
            {
                m_thumbHot = hot;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragging = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // During a drag the highlight is kept, and OnMouseMove clears it after release.
            if (!m_dragging && m_thumbHot)
            {
                m_thumbHot = false;
                Invalidate();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
