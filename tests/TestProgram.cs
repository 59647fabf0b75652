using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The program as the build put it in bin/, beside its Plugins folder, and what the tests
    /// that start it or make its catalogues share.
    /// </summary>
    internal static class TestProgram
    {
        /// <summary>
        /// The catalogue version PhotoIndexUpgrader brings a catalogue to.
        /// </summary>
        public const int CATALOGUEVERSION = 7;

        private static readonly Assembly ms_program = Assembly.LoadFrom(Path.Combine(TestFolders.ProgramFolder, "MyPhotoIndex.exe"));

        /// <summary>
        /// MyPhotoIndex.exe, loaded once for all the tests.
        /// </summary>
        public static Assembly Program
        {
            get { return ms_program; }
        }

        /// <summary>
        /// The program's settings (ApplicationSettings.Default).
        /// </summary>
        public static object Settings
        {
            get { return ms_program.GetType("MyPhotoIndex.Settings.ApplicationSettings").GetProperty("Default").GetValue(null, null); }
        }

        /// <summary>
        /// Drops the settings the program has read, so that they are read again from the
        /// configuration folder.
        /// </summary>
        public static void ResetSettings()
        {
            ms_program.GetType("MyPhotoIndex.Settings.ApplicationSettings").GetField("ms_default", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Makes a new, empty catalogue, index.mdb, in a new folder, which also becomes the
        /// settings' folder (so that each test has settings of its own), and names it in the settings.
        /// </summary>
        public static void NewCatalogue(string folder)
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            string dbPath = Path.Combine(folder, "index.mdb");
            CurrentCatalogue(dbPath);
            ResetSettings();
            Settings.GetType().GetProperty("IndexDb").SetValue(Settings, dbPath, null);
        }

        /// <summary>
        /// Makes a new catalogue file and opens it, at the version the program's upgrader brings a
        /// catalogue to, so that the start does not upgrade it (the upgrade's progress window runs a
        /// second window thread, which Mono's Windows Forms does not always survive).
        /// </summary>
        public static void CurrentCatalogue(string dbPath)
        {
            DataAccessProvider.CreateIndexDb(dbPath);
            DataAccessProvider.Instance.Connect(dbPath);
            DataAccessProvider.Instance.SetDbVersionNumber(CATALOGUEVERSION);
        }

        /// <summary>
        /// Saves a blank 64x48 JPEG picture at the path and adds its row to the images; the
        /// caller may fill in more of the row.
        /// </summary>
        public static DataRow AddPicture(DataTable images, string path)
        {
            using (Bitmap bitmap = new Bitmap(64, 48))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            DataRow row = images.NewRow();
            row["FullPath"] = path;
            row["LastUpdated"] = File.GetLastWriteTime(path);
            images.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Stores a picture for each name (name.jpg in the folder) in the catalogue and returns
        /// their ids.
        /// </summary>
        public static List<int> AddPictures(string folder, params string[] names)
        {
            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            foreach (string name in names)
            {
                AddPicture(images, Path.Combine(folder, name + ".jpg"));
            }
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
            List<int> ids = new List<int>();
            foreach (DataRow row in images.Rows)
            {
                ids.Add((int)row["Id"]);
            }
            return ids;
        }

        /// <summary>
        /// Closes the image bank and deletes the thumbnail cache it kept for the catalogue.
        /// </summary>
        public static void CloseImageBank()
        {
            string cachePath = Path.ChangeExtension(Path.Combine(ApplicationFolders.CachePath, DataAccessProvider.Instance.GetDbIndexId()), "icf");
            Singleton<Storage>.Instance.Dispose();
            File.Delete(cachePath);
        }

        /// <summary>
        /// Starts the program as Program.Main does (the catalogue, then the main window, which
        /// loads the rest) and closes it after the test. Each start loads the plug-ins again into
        /// the manager's list, which the other tests count, so the ones it added are taken off
        /// again.
        /// </summary>
        public static void WithMainWindow(Action<Form> test)
        {
            List<IPlugin> plugins = (List<IPlugin>)typeof(Manager).GetField("m_plugins", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            int pluginsBefore = plugins.Count;
            Type mainType = ms_program.GetType("MyPhotoIndex.Main");
            mainType.GetMethod("OpenIndex", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Form main = (Form)Activator.CreateInstance(mainType);
            try
            {
                main.Show();
                Application.DoEvents();
                test(main);
            }
            finally
            {
                main.Dispose();
                // The window made itself the alerts' and the plug-ins' windows' owner.
                ApplicationAlert.DefaultOwner = null;
                plugins.RemoveRange(pluginsBefore, plugins.Count - pluginsBefore);
            }
        }

        /// <summary>
        /// The value of a private field of the owner or of a class it derives from.
        /// </summary>
        public static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    return field.GetValue(owner);
                }
            }
            return null;
        }

        /// <summary>
        /// Presses and releases the mouse over a tool strip item, as a user's click does.
        /// </summary>
        public static void Click(ToolStripItem item)
        {
            Point center = new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0);
            foreach (string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.Owner, new object[] { args });
            }
        }

        /// <summary>
        /// The ids of the images, in their order.
        /// </summary>
        public static List<int> Ids(IImageCollection images)
        {
            List<int> ids = new List<int>();
            foreach (IImageData image in images)
            {
                ids.Add(image.Id);
            }
            return ids;
        }

        /// <summary>
        /// Once the next dialog shows, fills it in and presses its OK button (a message box is
        /// closed by the answer itself). An answer may ask for the answer of the dialog that
        /// follows it.
        /// </summary>
        public static void Answer(Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
                if (dialog != null)
                {
                    timer.Dispose();
                    answer(dialog);
                    if (dialog.AcceptButton != null)
                    {
                        dialog.AcceptButton.PerformClick();
                    }
                }
            };
            timer.Start();
        }
    }
}
