using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Form hosting a multi-page wizard
    /// </summary>
    public partial class WizardHost : FadingForm
    {
        #region Private Members

        Dictionary<int, WizardPageInfo> m_pageInfo = new Dictionary<int, WizardPageInfo>();

        WizardPageInfo m_defaultPageInfo;

        private int m_numOfPages = 1;

        private int m_pageNumber;

        #endregion Private Members

        #region Wizard Host Events

        /// <summary>
        /// Event raised when the wizard has changed page
        /// </summary>
        protected event EventHandler<PageNumberChangedEventArgs> PageNumberChangedEvent;

        /// <summary>
        /// Event raised when the wizard host has finished
        /// </summary>
        protected event EventHandler WizardFinishedEvent;

        #endregion  Wizard Host Events

        #region Constructors

        /// <summary>
        /// Constructor for the WizardHost
        /// </summary>
        ///
        public WizardHost()
        {
            // This must run first: the default next-button text is read from NextButton after
            // resources have set its localized text.
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            m_defaultPageInfo = new WizardPageInfo();
            // Pages with no entry in m_pageInfo fall back to this text, so it must be captured
            // before any page changes NextButton.Text.
            m_defaultPageInfo.NextButtonText = NextButton.Text;
            m_numOfPages = 1;
            // The wizard starts on page 0, where there is nothing to go back to.
            BackButton.Enabled = false;

            panel2.Paint += new PaintEventHandler(panel2_Paint);
            panel1.Paint += new PaintEventHandler(panel1_Paint);
            WizardPicture.Paint += new PaintEventHandler(WizardPicture_Paint);

            // The finish label is applied at Load rather than here, so NumberOfPages set after
            // construction is still honoured.
            Load += (new EventHandler(WizardHost_Load));
        }

        /// <summary>
        /// This function is called when the host is loaded
        /// </summary>
        /// <param name="sender">Sender of the message</param>
        /// <param name="e">Arguments for the message</param>
        private void WizardHost_Load(object sender, EventArgs e)
        {
            //
            // set the last page as the finish button
            //
            PageNumber = 0;
            // NumberOfPages must be set before the form loads, or the finish text lands on page 0
            // (the default of one page). Changing it later leaves the label on the old last page.
            SetPageNextButtonText(m_numOfPages - 1, Resources.Resources.Wizard_Finish);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets/Sets the current page number
        /// </summary>
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(0),
        Description("current page number"),
        Category("Wizard host")]
        public int PageNumber
        {
            get
            {
                return m_pageNumber;
            }
            set
            {
                // Only the visible controls change; button text, enabled state and
                // PageNumberChangedEvent are left untouched.
                m_pageNumber = value;
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Gets/Sets the number of wizard pages
        /// </summary>
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(1),
        Description("Number of wizard pages"),
        Category("Wizard host")]
        public int NumberOfPages
        {
            get
            {
                return m_numOfPages;
            }
            set
            {
                // Button state and the finish label are not recomputed here.
                m_numOfPages = value;
            }
        }

        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// Event handler for button click.
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">Event arguments</param>
        protected virtual void CancelButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Event handler for button click.
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">Event arguments</param>
        protected virtual void NextButtonClick(object sender, EventArgs e)
        {
            // Page numbers run from 0 to m_numOfPages - 1; reaching m_numOfPages means the finish
            // step was clicked.
            m_pageNumber++;

            //
            // disable/enable certain buttons if in the first/last page
            //
            BackButton.Enabled = (m_pageNumber > 0);
            // On the last page only "finish" stays enabled, so the user can neither step back nor
            // cancel.
            if (m_pageNumber == (m_numOfPages - 1))
            {
                BackButton.Enabled = false;
                CloseButton.Enabled = false;
            }

            // Finishing raises WizardFinishedEvent before Close, while the form and its pages are
            // still live.
            if (m_pageNumber == m_numOfPages)
            {
                DisableButtons();  
                if (WizardFinishedEvent != null)
                {
                    WizardFinishedEvent(this, EventArgs.Empty);
                }

                Close();
            }
            else
            {
                // The button text must be set before the display update so the new page appears
                // with its own label.
                SetPageInfo();
                UpdateDisplay();
                if (PageNumberChangedEvent != null)
                {
                    // Arguments are the new page followed by the previous one, e.g. (3, 2) when
                    // moving from page 2 to page 3.
                    PageNumberChangedEvent(this, new PageNumberChangedEventArgs(m_pageNumber, m_pageNumber - 1));
                }
            }
        }

        /// <summary>
        /// Event handler for back button click.
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">Event arguments</param>
        protected virtual void BackButtonClick(object sender, EventArgs e)
        {
            m_pageNumber--;

            //
            // disable/enable certain buttons if in the first/last page
            //
            NextButton.Enabled = (m_pageNumber < (m_numOfPages - 1));
            BackButton.Enabled = (m_pageNumber > 0);

            SetPageInfo();
            UpdateDisplay();

            if (PageNumberChangedEvent != null)
            {
                // Here the previous page is one higher, e.g. (1, 2) when going back from page 2.
                PageNumberChangedEvent(this, new PageNumberChangedEventArgs(m_pageNumber, m_pageNumber + 1));
            }
        }

        /// <summary>
        /// Disable the wizard buttons
        /// </summary>
        protected void DisableButtons()
        {
            NextButton.Enabled = false;
            BackButton.Enabled = false;
            CloseButton.Enabled = false;
        }

        /// <summary>
        /// Enable the wizard buttons
        /// </summary>
        protected void EnableButtons()
        {
            NextButton.Enabled = true;
            BackButton.Enabled = true;
            CloseButton.Enabled = true;
        }

        #endregion Event Handlers

        #region Protected Members

        /// <summary>
        /// Handles the OnPaintBackground event
        /// </summary>
        /// <param name="pevent">The associated paint event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The whole form background is painted white, whatever BackColor holds.
            pevent.Graphics.Clear(Color.White);
        }

        #endregion Protected Members

        #region Private Members

        #region Event Handlers

        /// <summary>
        /// Paint the top panel
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r2 = panel2.ClientRectangle;
            Rectangle r3 = panel2.ClientRectangle;
            // The gradient band starts one pixel down and stops one pixel short of the bottom,
            // leaving room for the edge lines. For a 40-pixel panel it covers rows 1 to 38.
            r2.Y += 1;
            r3.Y += 1;
            r2.Height -= 2;

            // A LinearGradientBrush cannot be built on an empty rectangle, so a collapsed panel is
            // left unpainted.
            if ((r2.Height <= 0) || (r2.Width <= 0))
            {
                return;
            }

            using (Brush b1 = new System.Drawing.Drawing2D.LinearGradientBrush(r2,
                    Color.FromArgb(222, 236, 253), Color.FromArgb(171, 191, 216), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                g.FillRectangle(b1, r2);
            }

            using (Pen p1 = new Pen(Color.FromArgb(108, 131, 158)))
            {

                // r3 has the same height as the panel, so this dark line sits just above the
                // bottom row.
                Point pold = new Point(0, r3.Height - 2);
                Point pnew = new Point(r3.Width - 1, r3.Height - 2);
                g.DrawLine(p1, pold, pnew);
            }

            using (Brush b1 = new System.Drawing.Drawing2D.LinearGradientBrush(r2,
                    Color.FromArgb(222, 236, 253), Color.FromArgb(108, 131, 158), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                using (Pen p2 = new Pen(b1))
                {
                    Point pold = new Point(0, 0);
                    Point pnew = new Point(0, r3.Height - 1);
                    g.DrawLine(p2, pold, pnew);

                    pold = new Point(r3.Width - 2, 0);
                    pnew = new Point(r3.Width - 2, r3.Height - 1);
                    g.DrawLine(p2, pold, pnew);
                }
            }

            using (Pen p3 = new Pen(Color.FromArgb(79, 94, 113)))
            {
                Point pold = new Point(0, r3.Height - 1);
                Point pnew = new Point(r3.Width, r3.Height - 1);
                g.DrawLine(p3, pold, pnew);

                pold = new Point(r3.Width - 1, 0);
                pnew = new Point(r3.Width - 1, r3.Height - 1);
                g.DrawLine(p3, pold, pnew);
            }

            using (Pen p3 = new Pen(Color.FromArgb(212, 208, 200)))
            {
                // r3.Top is 1 after the shift, so this light line is drawn along row 0.
                Point pold = new Point(0, r3.Top - 1);
                Point pnew = new Point(r3.Width, r3.Top - 1);
                g.DrawLine(p3, pold, pnew);
            }

        }   // void panel2_Paint(object sender, PaintEventArgs e)

        /// <summary>
        /// Draw the line that divides the control and the picture on the left
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The paint event arguments</param>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r2 = panel1.ClientRectangle;
            using (Pen p1 = new Pen(Color.FromArgb(212, 208, 200)))
            {
                // The divider goes on the right edge, or on the left edge when the form is laid
                // out right to left.
                Point pold = new Point(RightToLeft == RightToLeft.Yes ? 0 : r2.Width - 1, 0);
                Point pnew = new Point(RightToLeft == RightToLeft.Yes ? 0 : r2.Width - 1, r2.Bottom);
                g.DrawLine(p1, pold, pnew);
            }
        }   // private void panel1_Paint(object sender, PaintEventArgs e)

        /// <summary>
        /// Draw the line that divides the control and the picture on the left
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The paint event arguments</param>
        private void WizardPicture_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r2 = WizardPicture.ClientRectangle;
            using (Pen p1 = new Pen(Color.FromArgb(212, 208, 200)))
            {
                // Same divider rule as panel1, so the line stays continuous across the picture.
                Point pold = new Point(RightToLeft == RightToLeft.Yes ? 0 : r2.Width - 1, 0);
                Point pnew = new Point(RightToLeft == RightToLeft.Yes ? 0 : r2.Width - 1, r2.Bottom);
                g.DrawLine(p1, pold, pnew);
            }
        }   // private void WizardPicture_Paint(object sender, PaintEventArgs e)

        #endregion Event Handlers

        /// <summary>
        /// Applies the stored next-button text for the current page, or the default text when none
        /// is stored.
        /// </summary>
        private void SetPageInfo()
        {
            WizardPageInfo info = null;
            if (!m_pageInfo.TryGetValue(m_pageNumber, out info))
            {
                info = m_defaultPageInfo;
            }

            NextButton.Text = info.NextButtonText;
        }   // private void SetPageInfo()

        /// <summary>
        /// Page ownership comes from Tag: a numeric tag shows the control only on that page, -1 or
        /// no tag shows it on every page. Only the form's direct children are checked, so nested
        /// controls follow their parent.
        /// </summary>
        private void UpdateDisplay()
        {
            bool display;
            int num;
            foreach (Control control in Controls)
            {
                display = false;
                if (control.Tag != null)
                {
                    // A tag that is not a number throws here, so every tagged top-level control
                    // must carry an integer.
                    num = Convert.ToInt32(control.Tag);
                    if ((num == m_pageNumber) || (num == -1))
                    {
                        display = true;
                    }
                }
                else
                {
                    display = true;
                }

                control.Visible = display;
            }
        }   // private void UpdateDisplay()

        /// <summary>
        /// Creates the page entry on first use, so this can be called for any page, even one not
        /// yet shown. Text set for the current page only shows up after the next page change.
        /// </summary>
        public void SetPageNextButtonText(int pageNumber, string text)
        {
            WizardPageInfo info = null;
            if (!m_pageInfo.TryGetValue(pageNumber, out info))
            {
                info = new WizardPageInfo();
                m_pageInfo.Add(pageNumber, info);
            }

            info.NextButtonText = text;
        }

        #endregion Private Members
    }
}
