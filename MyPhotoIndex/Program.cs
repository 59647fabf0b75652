using System;
using System.Windows.Forms;

namespace MyPhotoIndex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: opens the catalogue and runs the main window,
        /// which starts the rest when it loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(MyPhotoIndex.Settings.ApplicationSettings.Default.Language);
            // Mono ties the WinForms synchronization context to the first thread that makes one;
            // made here, before OpenIndex's progress window thread, BackgroundWorker completions
            // come back to this thread.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            MyPhotoIndex.Main.OpenIndex();
            Application.Run(new Main());
        }
    }
}
