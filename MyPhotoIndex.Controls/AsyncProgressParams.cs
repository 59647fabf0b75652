/*
 * Shows a ProgressForm as a modal dialog on a separate thread, so the calling thread can keep
 * working and report progress. The constructor starts that thread and pumps its own messages until
 * the form signals it is visible. After that, the setters and Increment overloads marshal each
 * call to the dialog thread through Control.Invoke. Dispose asks the form to close through Invoke
 * and then spins until the dialog thread flags that ShowDialog has returned and the form has been
 * disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Pairs a boolean value with a text string, with no logic beyond the two properties.
    /// </summary>
    public class CheckBoxParameters
    {
        private bool m_value;
        private string m_text;

        public bool Value
        {
            get
            {
                return m_value;

            }
            set
            {
                m_value = value;
            }
        }

        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }

    }

    /// <summary>
    /// Bundles the four constructor arguments into one object, because ParameterizedThreadStart
    /// passes a single object to the thread.
    /// </summary>
    public class AsyncProgressFormParams
    {
        private IWin32Window m_owner;
        private string m_caption;
        private Image m_icon;
        private int m_maximum;

        public IWin32Window Owner
        {
            get
            {
                return m_owner;
            }
            set
            {
                m_owner = value;
            }
        }

        public string Caption
        {
            get
            {
                return m_caption;
            }
            set
            {
                m_caption = value;
            }
        }

        public Image Icon
        {
            get
            {
                return m_icon;
            }
            set
            {
                m_icon = value;
            }
        }

        public int Maximum
        {
            get
            {
                return m_maximum;
            }
            set
            {
                m_maximum = value;
            }
        }

        public AsyncProgressFormParams(IWin32Window owner, string caption, Image icon, int maximum)
        {
            m_owner = owner;
            m_caption = caption;
            m_icon = icon;
            m_maximum = maximum;
        }
    }

    /// <summary>
    /// Asynchronous version of ProgressForm. As long as this is up and running the application will not shut down.
    /// </summary>
    public class AsyncProgressForm : IDisposable
    {
        /// <summary>
        /// Delegate types that match ProgressForm method signatures, so those methods can be passed
        /// to Control.Invoke with their arguments.
        /// </summary>
        private delegate DialogResult ShowDialogMethodDelegate(IWin32Window owner);
        private delegate void VoidMethodDelegate();
        private delegate void IntMethodDelegate(int value);
        private delegate void BoolMethodDelegate(bool value);
        private delegate void IncrementDescriptionImageMethodDelegate(string description, Image image);
        
        /// <summary>
        /// Created and shown on the dialog thread. Members that call Invoke on it are only usable
        /// once the constructor has returned after the form became visible.
        /// </summary>
        private ProgressForm m_form;
        /// <summary>
        /// Set true by FormVisibleEvent on the dialog thread and cleared after ShowDialog returns.
        /// The constructor loop and Dispose both read it from other threads.
        /// </summary>
        private bool m_formVisible = false;
        private bool m_isDisposed;
        /// <summary>
        /// Starts true. Dispose sets it false before closing and then waits for the dialog thread
        /// to set it true again.
        /// </summary>
        private bool m_formClosed = true;        

        /// <summary>
        /// Asynchronous version of ProgressForm.  As long as this is up and running the application will not shut down.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="caption"></param>
        /// <param name="icon"></param>
        /// <param name="maximum"></param>
        public AsyncProgressForm(IWin32Window owner, string caption, Image icon, int maximum)
        {
            AsyncProgressFormParams parameters = new AsyncProgressFormParams(owner, caption, icon, maximum);

            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.ShowModalNoWait));
            // Copies the caller's UI culture, so the form and its culture-dependent text on the
            // new thread match the calling thread.
            thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            thread.Start(parameters);

            // Blocks, pumping the caller's messages every 10 ms, until the form reports it is
            // visible, or until the dialog thread has ended without showing it. Once it is
            // visible, m_form can be invoked.
            while (!m_formVisible && thread.IsAlive)
            {
                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on the dialog thread and owns the form for its whole life: it creates it, shows it
        /// modally and disposes it.
        /// </summary>
        private void ShowModalNoWait(object parameter)
        {
            AsyncProgressFormParams parameters = (AsyncProgressFormParams)parameter;
            m_form = new ProgressForm(parameters.Caption, parameters.Icon, parameters.Maximum);
            // Handlers are attached before ShowDialog, so the visible signal that releases the
            // constructor cannot be missed.
            m_form.FormVisibleEvent += new EventHandler<System.EventArgs>(m_form_FormVisibleEvent);
            m_form.FormClosed += new FormClosedEventHandler(m_form_FormClosed);
            m_form.LostFocus += new EventHandler(m_form_LostFocus);
            m_form.Deactivate += new EventHandler(m_form_Deactivate);

            try
            {
                m_form.StartPosition = FormStartPosition.CenterScreen;
                // Blocks this thread inside its own message loop until the form closes. This is
                // the loop that the Invoke calls from other threads run on.
                m_form.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            // Runs once ShowDialog returns, even after an exception: the form is released on its
            // own thread. Dispose waits for m_formClosed.
            m_form.Dispose();
            m_formVisible = false;
            m_formClosed = true;
        }

        void m_form_Deactivate(object sender, EventArgs e)
        {
        }

        void m_form_LostFocus(object sender, EventArgs e)
        {
        }

        void m_form_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        void m_form_FormVisibleEvent(object sender, System.EventArgs e)
        {
            // Raised on the dialog thread. It ends the wait loop in the constructor and lets
            // Dispose know there is a form to close.
            m_formVisible = true;
        }

        public int Maximum
        {
            set
            {
                // Invoke runs SetMaximum on the form's thread and blocks the caller until it has
                // finished.
                m_form.Invoke(new IntMethodDelegate(m_form.SetMaximum), value);
            }
        }

        public int Value
        {
            set
            {
                m_form.Invoke(new IntMethodDelegate(m_form.SetValue), value);
            }
        }

        public void Increment()
        {
            m_form.Invoke(new VoidMethodDelegate(m_form.Increment));
        }

        public void Increment(string description)
        {
            // Routes to the same two-argument Increment as the overload below, passing a null
            // image.
            m_form.Invoke(new IncrementDescriptionImageMethodDelegate(m_form.Increment), description, null);
        }

        public void Increment(string description, System.Drawing.Image image)
        {
            m_form.Invoke(new IncrementDescriptionImageMethodDelegate(m_form.Increment), description, image);
        }

        public void MakeInifinte()
        {
            m_form.Invoke(new VoidMethodDelegate(m_form.MakeInfinite));
        }

        public bool Stop
        {
            get
            {
                // Read directly, without marshalling to the dialog thread.
                return m_form.Stop;
            }
        }

        public bool IsDisposed
        {
            get
            {
                return m_isDisposed;
            }
        }

        public void Dispose()
        {
            // Set before the early return, so IsDisposed reports true even when the dialog had
            // already closed.
            m_isDisposed = true;
            // A dialog that has already closed has nothing to close or wait for.
            if (!m_formVisible)
            {
                return;
            }
            // Cleared before Close is requested, so the wait below cannot see a stale true. The
            // dialog thread sets it back after ShowDialog returns and the form is disposed.
            m_formClosed = false;
            m_form.Invoke(new VoidMethodDelegate(m_form.Close));

            // Unlike the constructor's loop, this wait does not pump the caller's messages.
            while (!m_formClosed)
            {
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
