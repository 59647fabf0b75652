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
            MyPhotoIndex.Main.OpenIndex();
            Application.Run(new Main());
        }
    }
}
