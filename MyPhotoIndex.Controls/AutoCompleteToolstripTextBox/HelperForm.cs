/*
 * Paints its own one-pixel black border whenever the window gets a non-client paint or get-text
 * message. It draws into the whole-window device context and then hands the message to the default
 * handling. The pen is static and shared by all instances, created by the first constructor call.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Controls.AutoCompleteToolstripTextBox
{
    internal class HelperForm : Form
    {
        private const int WM_NCPAINT = 0x0085;
        private const int WM_GETTEXT = 0x000D;

        private static Pen ms_borderPen;

        public HelperForm()
        {
            if (ms_borderPen == null)
            {
                ms_borderPen = new Pen(Color.Black);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCPAINT || m.Msg == WM_GETTEXT)
            {
                // The window DC covers the whole window, not only the client area. The rectangle
                // below is computed from ClientRectangle, inset by one pixel; for a 292x273 client
                // this gives (1,1,290,271).
                IntPtr dc = Win32Interop.GetWindowDC(m.HWnd);

                if (dc != IntPtr.Zero)
                {
                    using (Graphics graphics = System.Drawing.Graphics.FromHdc(dc))
                    {
                        Rectangle rect = ClientRectangle;
                        rect = new Rectangle(rect.Location, ClientRectangle.Size);
                        rect.Inflate(new Size(-1, -1));
                        graphics.DrawRectangle(ms_borderPen, rect);
                    }

                    Win32Interop.ReleaseDC(m.HWnd, dc);
                }

                m.Result = IntPtr.Zero;
            }

            // The message is always passed on to the base handler after the border has been drawn.
            base.WndProc(ref m);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HelperForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "HelperForm";
            this.ResumeLayout(false);
        }
    }
}
