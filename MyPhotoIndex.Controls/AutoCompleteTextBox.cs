/*
 * Extends a text box with two popups that float below it as separate borderless windows. One is a
 * list of stored values that contain the typed text; the other is a pair of month calendars with
 * an Ok button that writes a date or a date range into Text. Key releases drive the list: each one
 * refilters it, moves its selection or, on Return, copies the selected value in, and each one ends
 * by hiding the calendars. The calendars open when the left button is down over an edit icon that
 * WndProc paints in a strip it reserves at the right of the non-client area.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using MyPhotoIndex.Utilities;
using System.Threading;
using MyPhotoIndex.Controls.AutoCompleteToolstripTextBox;
using MyPhotoIndex.Controls.Resources;

namespace MyPhotoIndex.Controls
{
    public class AutoCompleteTextBox : TextBox
    {
        private const int WM_NCHITTEST = 0x84;

        private AutoCompleteStringCollection m_values;
        /// <summary>
        /// Separate borderless window holding m_valueList, placed in screen coordinates under the
        /// box so the parent does not clip it.
        /// </summary>
        private Form m_listForm = new Form();
        private ListBox m_valueList = new ListBox();
        private static Brush ms_clearBrush;
        private string m_currentValue;
        /// <summary>
        /// True after a value was taken from the list or written by the Ok button;
        /// ShowAutoCompleteList clears it when the list opens.
        /// </summary>
        private bool m_listvalueSelected;
        private Brush m_selectedBrush = new SolidBrush(Color.FromArgb(124, 212, 124));
        /// <summary>
        /// Popup holding the two calendars and the Ok button; SetHelperFormDims sizes it and places
        /// it under the box.
        /// </summary>
        private Form m_helperForm = new HelperForm();
        private MonthCalendar m_datePickerFrom = new MonthCalendar();
        private MonthCalendar m_datePickerTo = new MonthCalendar();
        private Button m_helperButton = new Button();
        private static Image ms_editIcon = MyPhotoIndex.Controls.Resources.Resources.EditOptions;

        public bool ListValueSelected
        {
            get
            {
                return m_listvalueSelected;
            }
        }

        /// <summary>
        /// Writing sets the earliest selectable day of both calendars; reading gives the first
        /// calendar's selection start, not the limit that was written.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return m_datePickerFrom.SelectionStart;
            }
            set
            {
                m_datePickerFrom.MinDate = value;
                m_datePickerTo.MinDate = value;
            }
        }

        /// <summary>
        /// Writing sets the latest selectable day of both calendars; reading gives the first
        /// calendar's SelectionEnd.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                return m_datePickerFrom.SelectionEnd;
            }
            set
            {
                m_datePickerFrom.MaxDate = value;
                m_datePickerTo.MaxDate = value;
            }
        }

        /// <summary>
        /// Reading returns the first calendar's bold dates; writing gives the same array to both,
        /// so a day shows bold in either calendar.
        /// </summary>
        public DateTime[] MarkedDates
        {
            get
            {
                return m_datePickerFrom.BoldedDates;
            }
            set
            {
                m_datePickerFrom.BoldedDates = value;
                m_datePickerTo.BoldedDates = value;
            }
        }

        public AutoCompleteTextBox()
        {
            // The brush is static and made by the first constructor only, so every instance clears
            // the icon area with the BackColor of the first box.
            if (ms_clearBrush == null)
            {
                ms_clearBrush = new SolidBrush(BackColor);
            }
            // Only the collection held here is searched; if a different collection is later
            // assigned to AutoCompleteCustomSource, the list keeps searching this one.
            m_values = this.AutoCompleteCustomSource;

            m_listForm.FormBorderStyle = FormBorderStyle.None;
            m_listForm.ShowInTaskbar = false;
            m_listForm.ShowIcon = false;
            m_listForm.SizeGripStyle = SizeGripStyle.Show;
            m_listForm.BackColor = Color.White;

            m_valueList.BorderStyle = BorderStyle.FixedSingle;
            m_valueList.Dock = DockStyle.Fill;
            // Owner drawing makes the list raise DrawItem for each row, where the selection is
            // painted in m_selectedBrush.
            m_valueList.DrawMode = DrawMode.OwnerDrawFixed;
            m_valueList.DrawItem += new DrawItemEventHandler(m_valueList_DrawItem);
            m_valueList.GotFocus += new EventHandler(m_valueList_GotFocus);
            m_valueList.Click += new EventHandler(m_valueList_Click);
            m_listForm.Controls.Add(m_valueList);

            // KeyUp drives filtering and list navigation, and Leave closes the popups; size,
            // location and parent changes re-place the calendar popup.
            KeyUp += new KeyEventHandler(AutoCompleteTextBox_KeyUp);
            LostFocus += new EventHandler(AutoCompleteTextBox_LostFocus);
            Leave += new EventHandler(AutoCompleteTextBox_Leave);
            SizeChanged += new EventHandler(AutoCompleteTextBox_SizeChanged);
            LocationChanged += new EventHandler(AutoCompleteTextBox_LocationChanged);
            ParentChanged += new EventHandler(AutoCompleteTextBox_ParentChanged);

            Margin =  new Padding(Margin.Left, Margin.Top, Margin.Right + 20, Margin.Bottom);

            m_helperForm.FormBorderStyle = FormBorderStyle.None;
            m_helperForm.ShowInTaskbar = false;
            m_helperForm.ShowIcon = false;
            m_helperForm.BackColor = Color.White;

            m_datePickerFrom.Left = 4;
            m_datePickerFrom.Height = 180;
            m_datePickerFrom.DateSelected += new DateRangeEventHandler(m_datePicker_DateSelected);
            m_helperForm.Controls.Add(m_datePickerFrom);
            // The helper form still has its default width here; SetHelperFormDims places this
            // calendar again once the box gets a parent, moves or resizes.
            m_datePickerTo.Left = m_helperForm.Width - m_datePickerTo.Width - 4;
            m_datePickerTo.Height = 180;
            m_datePickerTo.DateSelected += new DateRangeEventHandler(m_datePicker_DateSelected);
            m_helperForm.Controls.Add(m_datePickerTo);

            m_helperButton.Text = "Ok";
            m_helperButton.BackColor = SystemColors.Control;
            m_helperButton.Click += new EventHandler(m_helperButton_Click);
            m_helperForm.Controls.Add(m_helperButton);

            m_helperForm.Visible = true;
            m_helperForm.Visible = false;
        }

        /// <summary>
        /// Writes the calendars' choice as short dates in the UI culture. It then raises KeyUp with
        /// Return, so KeyUp subscribers see the value as entered; the box's own KeyUp handler runs
        /// on it too.
        /// </summary>
        void m_helperButton_Click(object sender, EventArgs e)
        {
            HideHelperForm();

            string start;
            string end;
            start = m_datePickerFrom.SelectionStart.ToString("d", Thread.CurrentThread.CurrentUICulture);
            end = m_datePickerTo.SelectionStart.ToString("d", Thread.CurrentThread.CurrentUICulture);

            // Equal days give one date; otherwise the text is 'from - to', with the first
            // calendar's day first.
            if (m_datePickerFrom.SelectionStart.CompareTo(m_datePickerTo.SelectionStart) == 0)
            {
                Text = start;
            }
            else
            {
                Text = start + " - " + end;
            }
            m_listvalueSelected = true;
            OnKeyUp(new KeyEventArgs(Keys.Return));

        }

        /// <summary>
        /// Keeps the second calendar from going before the first. Picking in the first calendar
        /// always copies its day to the second, and picking an earlier day in the second snaps it
        /// back. For example, with the first on the 10th, choosing the 7th in the second sets it to
        /// the 10th; choosing the 12th keeps it.
        /// </summary>
        private void m_datePicker_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (m_datePickerFrom.SelectionStart.CompareTo(m_datePickerTo.SelectionStart) > 0 ||
                sender == m_datePickerFrom)
            {
                m_datePickerTo.SetDate(m_datePickerFrom.SelectionStart);
            }
        }

        void AutoCompleteTextBox_LocationChanged(object sender, EventArgs e)
        {
            SetHelperFormDims();
        }

        void AutoCompleteTextBox_SizeChanged(object sender, EventArgs e)
        {
            SetHelperFormDims();
        }

        void AutoCompleteTextBox_ParentChanged(object sender, EventArgs e)
        {
            SetHelperFormDims();
        }

        /// <summary>
        /// Takes the clicked row into Text and returns focus to the box. Return is raised while the
        /// list is still visible, so the KeyUp handler takes its list branch and sets
        /// ListValueSelected; the hide after it then finds the list already closed.
        /// </summary>
        void m_valueList_Click(object sender, EventArgs e)
        {
            Text = m_valueList.SelectedItem.ToString();
            Focus();
            OnKeyUp(new KeyEventArgs(Keys.Return));
            HideAutoCompleteList();
        }

        void m_valueList_GotFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selected rows are filled with m_selectedBrush and the rest with white; the item text is
        /// then drawn over the fill in black, in the list's font.
        /// </summary>
        void m_valueList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.State == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(m_selectedBrush, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            }

            string val = m_valueList.Items[e.Index].ToString();
            e.Graphics.DrawString(val, m_valueList.Font, Brushes.Black, e.Bounds);
        }

        /// <summary>
        /// Closes each popup unless focus moved into it, so a click inside a popup does not close
        /// it before its own handlers run.
        /// </summary>
        void AutoCompleteTextBox_Leave(object sender, EventArgs e)
        {
            if (!m_listForm.ContainsFocus)
            {
                HideAutoCompleteList();
            }
            if (!m_helperForm.ContainsFocus)
            {
                HideHelperForm();
            }
        }

        void AutoCompleteTextBox_LostFocus(object sender, EventArgs e)
        {
        }

        private void HideAutoCompleteList()
        {
            if (m_listForm.Visible)
            {
                m_listForm.Hide();
            }
        }

        /// <summary>
        /// Runs after every key release in the box and hides the calendar popup last. Any key
        /// therefore closes the calendars, including the Return raised by the Ok button.
        /// </summary>
        void AutoCompleteTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                HideAutoCompleteList();
                HideHelperForm();
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Moves one row down, stopping at the last row: with 3 rows, index 2 stays 2. With
                // no rows the result is -1, no selection.
                m_valueList.SelectedIndex = Math.Min(m_valueList.Items.Count - 1, m_valueList.SelectedIndex + 1);
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Moves one row up, stopping at row 0; the outer Min gives -1 when the list is
                // empty.
                m_valueList.SelectedIndex = Math.Min(m_valueList.Items.Count - 1, Math.Max(0, m_valueList.SelectedIndex - 1));
            }
            else if (e.KeyCode == Keys.Return)
            {
                // With the list open, Return takes its selected value; otherwise Return refilters
                // with the current text.
                if (m_listForm.Visible)
                {
                    HideAutoCompleteList();
                    Text = m_valueList.SelectedItem.ToString();
                    m_listvalueSelected = true;
                }
                else
                {
                    EvaluateShowAutoComplete(Text);
                }
            }
            else
            {
                // Any other key refilters the list with the text as it now stands.
                EvaluateShowAutoComplete(Text);
            }
            HideHelperForm();
        }

        /// <summary>
        /// Shows the list without activating it, so keyboard focus stays in the box, and puts it
        /// above other windows at its current place. The 200 by 200 size is applied after that.
        /// ListValueSelected is cleared only when the list goes from hidden to visible.
        /// </summary>
        private void ShowAutoCompleteList()
        {
            if (!m_listForm.Visible)
            {
                Win32Interop.ShowWindow(m_listForm.Handle, (int)Win32Interop.ShowWindowValues.SW_SHOWNOACTIVATE);
                Win32Interop.SetWindowPos(m_listForm.Handle.ToInt32(), Win32Interop.HWND_TOPMOST,
                    m_listForm.Left, m_listForm.Top, m_listForm.Width, m_listForm.Height, Win32Interop.SWP_NOACTIVATE);
                m_listForm.Width = 200;
                m_listForm.Height = 200;
                m_listvalueSelected = false;
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. Blank or whitespace-only text yields no rows; otherwise
        /// each stored value containing the text as an ordinal, case-sensitive substring is added,
        /// so 'ach' matches 'Beach' but not 'ACH'. With at least one row the first is selected and
        /// the list opened; with none the list is closed.
        /// </summary>
        private void EvaluateShowAutoComplete(string value)
        {
            m_valueList.Items.Clear();
            if (!String.IsNullOrEmpty(value.Trim()))
            {
                foreach (string val in m_values)
                {
                    if (val.Contains(value))
                    {
                        m_valueList.Items.Add(val);
                    }
                }
            }
            if (m_valueList.Items.Count > 0)
            {
                m_valueList.SelectedIndex = 0;
                ShowAutoCompleteList();
                m_currentValue = value;
            }
            else
            {
                HideAutoCompleteList();
            }

            // The list is placed under the box in screen coordinates on every call, after it is
            // shown; Parent must be set by then.
            Rectangle r = this.Parent.RectangleToScreen(this.Bounds);
            m_listForm.Top = r.Bottom;
            m_listForm.Left = r.Left;
        }

        /// <summary>
        /// Reserves a strip at the right of the non-client area, paints the edit icon there and
        /// makes it clickable. The icon's left edge is Width minus 15 minus the border width. A
        /// 120-pixel-wide box with a FixedSingle border gives 103, and a height of 20 gives a top
        /// of 3.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int imageSize = 13;
            int resizerSize = 13;
            // Only FixedSingle counts as a 2-pixel border; every other style counts as 0.
            int borderWidth = this.BorderStyle == BorderStyle.FixedSingle ? 2 : 0;

            if (m.Msg == WM_NCHITTEST)
            {
                // LParam carries the cursor's screen position, low word x and high word y; it is
                // turned into client coordinates before the icon test.
                Point clientSpacePoint = this.PointToClient(new Point((int)m.LParam));
                Point editIconLocation = new Point(this.Width - (imageSize + borderWidth + 2), (this.Height - resizerSize) / 2);
                Rectangle r = new Rectangle(editIconLocation, new Size(imageSize, imageSize));
                if (r.Contains(clientSpacePoint))
                {
                    // Over the icon the cursor becomes a hand, and the next WM_SETCURSOR is
                    // swallowed so the control does not reset it. Holding the left button there
                    // opens the calendar popup. The message still goes on to base.WndProc.
                    Cursor.Current = Cursors.Hand;
                    skipSetCursor = true;
                    if (MouseButtons == MouseButtons.Left)
                    {
                        ShowHelperForm();
                    }
                }
            }
            else if (m.Msg == (int)Win32Interop.WM.NCCALCSIZE)
            {
                // With WParam 0, LParam points to a bare RECT. Its right edge moves in by 13 minus
                // the border (11 pixels with FixedSingle, 13 otherwise) before base.WndProc
                // processes it, leaving a strip outside the client area for the icon.
                if (((int)m.WParam) == 0)
                {
                    Win32Interop.RECT rc = (Win32Interop.RECT)Marshal.PtrToStructure(m.LParam, typeof(Win32Interop.RECT));
                    rc.right = rc.right - (imageSize - borderWidth);
                    Marshal.StructureToPtr(rc, m.LParam, false);
                    m.Result = IntPtr.Zero;
                }
                else if (((int)m.WParam) == 1)
                {
                    // With WParam 1, LParam points to NCCALCSIZE_PARAMS; only its first rectangle
                    // gets the same cut.
                    Win32Interop.NCCALCSIZE_PARAMS np = (Win32Interop.NCCALCSIZE_PARAMS)Marshal.PtrToStructure(m.LParam,
                        typeof(Win32Interop.NCCALCSIZE_PARAMS));
                    np.rect0.right = np.rect0.right - (imageSize - borderWidth);
                    Marshal.StructureToPtr(np, m.LParam, false);
                    m.Result = IntPtr.Zero;
                }
            }
            else if (m.Msg == (int)Win32Interop.WM.NCPAINT)
            {
                // Paints through the whole-window DC. A strip one icon wide and as tall as the
                // box, starting at the icon's top, is cleared with the shared brush, and the icon
                // is drawn 13 by 13 over it. The DC is released after the Graphics is disposed.
                IntPtr hdc = Win32Interop.GetWindowDC(m.HWnd);
                if (hdc != IntPtr.Zero)
                {
                    using (Graphics g = Graphics.FromHdc(hdc))
                    {
                        Point editIconLocation = new Point(this.Width - (imageSize + borderWidth + 2), (this.Height - resizerSize) / 2);
                        Rectangle clearRect = new Rectangle(editIconLocation, new Size(imageSize, Height));
                        g.FillRectangle(ms_clearBrush, clearRect);
                        g.DrawImage(ms_editIcon, editIconLocation.X, editIconLocation.Y, imageSize, imageSize);
                    }
                    Win32Interop.ReleaseDC(m.HWnd, hdc);
                }
                m.Result = IntPtr.Zero;
            }
            else if (m.Msg == Win32Interop.WM_SETCURSOR && skipSetCursor)
            {
                // Returning without base.WndProc keeps the hand cursor set during hit testing;
                // clearing the flag limits this to one message.
                skipSetCursor = false;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Set by the hit test over the icon and consumed by the next WM_SETCURSOR.
        /// </summary>
        private bool skipSetCursor;

        /// <summary>
        /// Opens the calendars under the box without taking activation and keeps them on top. It
        /// then focuses the box so typing still goes there. Does nothing if they are already
        /// visible, and needs a parent.
        /// </summary>
        private void ShowHelperForm()
        {
            if (!m_helperForm.Visible)
            {
                Rectangle r = this.Parent.RectangleToScreen(this.Bounds);
                m_helperForm.Top = r.Bottom;
                m_helperForm.Left = r.Left;
                Win32Interop.ShowWindow(m_helperForm.Handle, (int)Win32Interop.ShowWindowValues.SW_SHOWNOACTIVATE);
                Win32Interop.SetWindowPos(m_helperForm.Handle.ToInt32(), Win32Interop.HWND_TOPMOST, 
                    m_helperForm.Left, m_helperForm.Top, m_helperForm.Width, m_helperForm.Height, Win32Interop.SWP_NOACTIVATE);
                Focus();
            }
        }

        private void HideHelperForm()
        {
            if (m_helperForm.Visible)
            {
                m_helperForm.Hide();
            }
        }

        /// <summary>
        /// Lays out the calendar popup and moves it under the box. It returns early without a
        /// parent, because the screen position is taken through Parent.
        /// </summary>
        private void SetHelperFormDims()
        {
            if (Parent == null)
            {
                return;
            }

            // Both calendars plus 30 pixels, for the 4-pixel side margins and the gap between
            // them. The children below are placed against this size.
            m_helperForm.Width = m_datePickerFrom.Width + m_datePickerTo.Width +  30;
            // The calendars are 180 pixels high from a top offset of 4, which leaves 6 pixels
            // below them.
            m_helperForm.Height = 190;

            m_datePickerTo.Left = m_helperForm.Width - m_datePickerTo.Width - 4;
            m_datePickerTo.Top = 4;

            m_datePickerFrom.Top = 4;
            m_datePickerFrom.Left = 4;
            m_helperForm.Padding = new Padding();

            Rectangle r = this.Parent.RectangleToScreen(this.Bounds);
            m_helperForm.Top = r.Bottom;
            m_helperForm.Left = r.Left;

            // The Ok button sits 5 pixels in from the right and bottom edges, raised further by
            // its own bottom padding.
            m_helperButton.Left = m_helperForm.Width - m_helperButton.Width - 5;
            m_helperButton.Top = m_helperForm.Height - m_helperButton.Height - 5 - m_helperButton.Padding.Bottom;

            m_helperForm.Invalidate();
        }

        /// <summary>
        /// Disposes the two popup forms, whose child controls go with them, and the selection
        /// brush. The static clear brush and icon are shared by all instances and are not disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_listForm.Dispose();
                m_helperForm.Dispose();
                m_selectedBrush.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
