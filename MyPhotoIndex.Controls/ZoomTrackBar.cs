/*
 * Draws a horizontal zoom slider and turns mouse input into a clamped whole-number Value, raising
 * ValueChanged only when that number actually changes. The minus, plus, track and thumb rectangles
 * are worked out again from the current size on every use, so painting and hit testing match after
 * a resize. A left press on a button moves the value one step toward that button's end. A left
 * press anywhere else starts a drag that maps the pointer's x position along the track onto the
 * Minimum–Maximum range until a mouse button is released. The part under the pointer is drawn with
 * its highlighted image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Zoom slider: a minus button on the left, a plus button on the right and a thumb on the
    /// track between them. Minimum is the value at the minus end and Maximum the value at the plus
    /// end, so Minimum may be the greater one (the thumbnail zoom runs from 8 columns down to 1).
    /// </summary>
    public class ZoomTrackBar : Control
    {
        /// <summary>
        /// Side of the square minus and plus buttons, and also the thumb's height, in pixels.
        /// </summary>
        private const int ms_buttonSize = 16;
        /// <summary>
        /// Half of this pads each end of the track, so the thumb's centre can reach both ends
        /// without covering a button.
        /// </summary>
        private const int ms_thumbWidth = 10;

        private int m_minimum = 1;
        private int m_maximum = 10;
        /// <summary>
        /// Starts equal to the default Minimum, so the first Minimum or Maximum assignment, which
        /// re-sets Value from this field, passes the greater-than-zero check.
        /// </summary>
        private int m_value = 1;
        private bool m_transparent;
        /// <summary>
        /// Set by a left press outside the buttons and cleared on any mouse up; while it is set,
        /// every mouse move repositions the value.
        /// </summary>
        private bool m_dragging;
        /// <summary>
        /// Chooses which part OnPaint draws highlighted; set on mouse move and reset when the
        /// pointer leaves.
        /// </summary>
        private HotPart m_hotPart = HotPart.None;

        private enum HotPart { None, Minus, Plus, Thumb }

        public event EventHandler ValueChanged;

        public ZoomTrackBar()
        {
            // SupportsTransparentBackColor lets Transparent assign Color.Transparent, ResizeRedraw
            // repaints because every rectangle depends on the size, and double buffering keeps the
            // moving thumb from flickering.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Minimum
        {
            get { return m_minimum; }
            set
            {
                if (value <= 0)
                {
                    // Zero and negatives are refused here, as in Maximum and Value, so all three
                    // stay positive.
                    throw new ArgumentOutOfRangeException("Minimum", Resources.Resources.TrackBar_MinMustBeGreater);
                }
                m_minimum = value;
                // Re-assigning the current value clamps it into the new range; ValueChanged fires
                // only if clamping moved it, while the repaint below always runs because the thumb
                // position depends on the range.
                Value = m_value;
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return m_maximum; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Maximum", Resources.Resources.TrackBar_MaxMustBeGreater);
                }
                m_maximum = value;
                Value = m_value;
                Invalidate();
            }
        }

        /// <summary>
        /// Kept between Minimum and Maximum.
        /// </summary>
        public int Value
        {
            get { return m_value; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Value", Resources.Resources.TrackBar_ValueMustBeGreaterThenZero);
                }
                // Clamps between the smaller and the greater bound, so it works whichever end is
                // greater; with Minimum 8 and Maximum 1, a value of 12 gives Max(1, Min(8, 12)) =
                // 8.
                int newValue = Math.Max(Math.Min(m_minimum, m_maximum), Math.Min(Math.Max(m_minimum, m_maximum), value));
                // Setting the value it already has neither repaints nor raises the event.
                if (newValue == m_value)
                {
                    return;
                }
                m_value = newValue;
                Invalidate();
                // Raised after the repaint request, so handlers read the new Value.
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// When true the parent shows through the bar's background.
        /// </summary>
        public bool Transparent
        {
            get { return m_transparent; }
            set
            {
                m_transparent = value;
                // Turning transparency off always restores the system control colour, not whatever
                // BackColor was before.
                BackColor = value ? Color.Transparent : SystemColors.Control;
            }
        }

        private int Step
        {
            // The amount one button press adds; because plus always moves toward Maximum, with
            // Minimum 8 and Maximum 1 a plus press subtracts 1.
            get { return (m_maximum >= m_minimum) ? 1 : -1; }
        }

        private Rectangle MinusRectangle
        {
            get { return new Rectangle(0, (Height - ms_buttonSize) / 2, ms_buttonSize, ms_buttonSize); }
        }

        private Rectangle PlusRectangle
        {
            get { return new Rectangle(Width - ms_buttonSize, (Height - ms_buttonSize) / 2, ms_buttonSize, ms_buttonSize); }
        }

        private Rectangle TrackRectangle
        {
            // Begins after the minus button, half a thumb and a 2-pixel gap, and is 2 pixels high
            // at mid-height; its width is never below 0. For Width 120: X = 16 + 5 + 2 = 23 and
            // width = 120 − 32 − 10 − 4 = 74.
            get { return new Rectangle(ms_buttonSize + ms_thumbWidth / 2 + 2, Height / 2 - 1, Math.Max(0, Width - 2 * ms_buttonSize - ms_thumbWidth - 4), 2); }
        }

        private Rectangle ThumbRectangle
        {
            get
            {
                Rectangle track = TrackRectangle;
                int span = m_maximum - m_minimum;
                // Places the thumb centre at the value's share of the span, which may be negative
                // and still gives 0 at Minimum and the full width at Maximum. The long product
                // avoids overflow. For track 23/74, Minimum 8, Maximum 1 and Value 5: 74 × (5 − 8)
                // / −7 = 31, so x = 54.
                int x = (span == 0) ? track.X : track.X + (int)((long)track.Width * (m_value - m_minimum) / span);
                // Centred on x, with the same height and vertical position as the buttons.
                return new Rectangle(x - ms_thumbWidth / 2, (Height - ms_buttonSize) / 2, ms_thumbWidth, ms_buttonSize);
            }
        }

        private void SetValueFromX(int x)
        {
            Rectangle track = TrackRectangle;
            // When the control is too narrow to have a track, no position maps to a value and
            // Value stays as it is.
            if (track.Width <= 0)
            {
                return;
            }
            // Share of the track left of the pointer, clamped to 0–1 so dragging past either end
            // pins the value to that end.
            float part = Math.Max(0f, Math.Min(1f, (float)(x - track.X) / track.Width));
            // Rounded to the nearest whole value; with Minimum 1 and Maximum 9, a pointer a
            // quarter of the way along gives 1 + Round(0.25 × 8) = 3.
            Value = m_minimum + (int)Math.Round(part * (m_maximum - m_minimum));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle track = TrackRectangle;
            // A dark top line over a white bottom line draws the track as a groove.
            using (Pen dark = new Pen(Color.FromArgb(108, 131, 158)))
            {
                g.DrawLine(dark, track.Left, track.Top, track.Right, track.Top);
            }
            g.DrawLine(Pens.White, track.Left, track.Bottom, track.Right, track.Bottom);

            // Each part comes from a resource image, using the highlighted variant when it is the
            // hot part; the thumb is drawn last, so it sits on top of the track.
            g.DrawImage(m_hotPart == HotPart.Minus ? Resources.Resources.zoomTrackBar_Minus_hl : Resources.Resources.zoomTrackBar_Minus, MinusRectangle);
            g.DrawImage(m_hotPart == HotPart.Plus ? Resources.Resources.ZoomTrackBar_Plus_hl : Resources.Resources.ZoomTrackBar_Plus, PlusRectangle);
            g.DrawImage(m_hotPart == HotPart.Thumb ? Resources.Resources.zoomTrackBar_Thumb_hl : Resources.Resources.zoomTrackBar_Thumb, ThumbRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (MinusRectangle.Contains(e.Location))
            {
                // ClampStep keeps the stepped value in range before the setter runs, so a press at
                // an end leaves the value unchanged and raises no event.
                Value = ClampStep(m_value - Step);
            }
            else if (PlusRectangle.Contains(e.Location))
            {
                Value = ClampStep(m_value + Step);
            }
            else
            {
                // A press on the track or on the thumb both jump the value to the pointer and
                // start a drag.
                m_dragging = true;
                SetValueFromX(e.X);
            }
        }

        private int ClampStep(int value)
        {
            // Same clamp as the Value setter.
            return Math.Max(Math.Min(m_minimum, m_maximum), Math.Min(Math.Max(m_minimum, m_maximum), value));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragging)
            {
                SetValueFromX(e.X);
            }

            // The first rectangle that contains the pointer wins, checked in the order minus,
            // plus, thumb.
            HotPart hotPart = MinusRectangle.Contains(e.Location) ? HotPart.Minus :
                PlusRectangle.Contains(e.Location) ? HotPart.Plus :
                ThumbRectangle.Contains(e.Location) ? HotPart.Thumb : HotPart.None;
            // Repaints only when the hot part changes, not on every move.
            if (hotPart != m_hotPart)
            {
                m_hotPart = hotPart;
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
            // Clears the highlight when the pointer leaves, even in the middle of a drag.
            m_hotPart = HotPart.None;
            Invalidate();
        }
    }
}
