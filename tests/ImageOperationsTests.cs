using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using Xunit;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The main window's operations on the selected images, run from its menus on a catalogue of
    /// three 64x48 pictures a, b and c; the dialogs they open are answered as a user would.
    /// </summary>
    public class ImageOperationsTests : IDisposable
    {
        private static readonly Assembly ms_program = Assembly.LoadFrom(Path.Combine(TestFolders.ProgramFolder, "MyPhotoIndex.exe"));
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "imageoperations-" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, int> m_ids = new Dictionary<string, int>();

        private static Storage Storage
        {
            get { return Singleton<Storage>.Instance; }
        }

        public ImageOperationsTests()
        {
            Directory.CreateDirectory(m_folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_folder);
            string dbPath = Path.Combine(m_folder, "index.mdb");
            DataAccessProvider.CreateIndexDb(dbPath);
            DataAccessProvider.Instance.Connect(dbPath);
            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            foreach (string name in new[] { "a", "b", "c" })
            {
                string path = Path.Combine(m_folder, name + ".jpg");
                using (Bitmap bitmap = new Bitmap(64, 48))
                {
                    bitmap.Save(path, ImageFormat.Jpeg);
                }
                DataRow row = images.NewRow();
                row["FullPath"] = path;
                row["Width"] = 64;
                row["Height"] = 48;
                row["LastUpdated"] = File.GetLastWriteTime(path);
                images.Rows.Add(row);
            }
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
            foreach (DataRow row in images.Rows)
            {
                m_ids.Add(Path.GetFileNameWithoutExtension((string)row["FullPath"]), (int)row["Id"]);
            }

            // Settings read again from the test's folder, as MainFormTests does.
            ms_program.GetType("MyPhotoIndex.Settings.ApplicationSettings").GetField("ms_default", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            object settings = ms_program.GetType("MyPhotoIndex.Settings.ApplicationSettings").GetProperty("Default").GetValue(null, null);
            settings.GetType().GetProperty("IndexDb").SetValue(settings, dbPath, null);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void RotationRatingCommentAndDatesAreKeptAfterTheCatalogueReloads()
        {
            DateTime taken = new DateTime(2007, 6, 5, 4, 3, 2);
            DateTime digitized = new DateTime(2008, 7, 6, 5, 4, 3);
            MainFormTests.WithMainWindow(delegate(Form main)
            {
                Select(main, "a", "b");
                Item(main, "photo_Rotate_RightMenuItem").PerformClick();
                Item(main, "rating_3stars").PerformClick();
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "at the sea"; });
                Item(main, "ChangeCommentStripMenuItem").PerformClick();
                Answer(delegate(Form dialog)
                {
                    List<DateTimePicker> pickers = Find<DateTimePicker>(dialog);
                    pickers.Sort(delegate(DateTimePicker x, DateTimePicker y) { return x.Top.CompareTo(y.Top); });
                    pickers[0].Value = taken;
                    pickers[1].Value = digitized;
                });
                Item(main, "DatesToolStripMenuItem").PerformClick();
            });

            Storage.LoadImageList();
            foreach (string name in new[] { "a", "b" })
            {
                IImageData imageData = Storage[m_ids[name]];
                Assert.Equal(new Size(48, 64), imageData.ImageSize);
                Assert.Equal(3, imageData.Rating);
                Assert.Equal("at the sea", imageData.Comment);
                Assert.Equal(taken, imageData.DateTaken);
                Assert.Equal(digitized, imageData.DateDigitized);
            }
            Assert.Equal(new Size(64, 48), Storage[m_ids["c"]].ImageSize);
            Assert.Equal(0, Storage[m_ids["c"]].Rating);
        }

        [Fact]
        public void DeletingRemovesTheImagesAndTheirFilesOnlyWhenAskedRenamingAReadOnlyFile()
        {
            string a = Path.Combine(m_folder, "a.jpg");
            string b = Path.Combine(m_folder, "b.jpg");
            string c = Path.Combine(m_folder, "c.jpg");
            File.SetAttributes(c, FileAttributes.ReadOnly);
            MainFormTests.WithMainWindow(delegate(Form main)
            {
                Select(main, "a");
                Answer(delegate(Form dialog) { });
                Item(main, "Edit_Delete_MenuItem").PerformClick();
                Assert.True(File.Exists(a));

                Select(main, "b", "c");
                Answer(delegate(Form dialog)
                {
                    Find<CheckBox>(dialog)[0].Checked = true;
                    // The read-only file's notice follows.
                    Answer(delegate(Form alert) { alert.DialogResult = DialogResult.OK; });
                });
                Item(main, "DeletetoolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "deleted_c.jpg" }, Array.ConvertAll(Directory.GetFiles(m_folder, "*c.jpg"), Path.GetFileName));
            });

            Assert.False(File.Exists(b));
            Storage.LoadImageList();
            Assert.Equal(0, Storage.Count);
        }

        [Fact]
        public void AnEncryptedImageIsUnreadableUntilUnlockedAndDecryptingRestoresItsFile()
        {
            string a = Path.Combine(m_folder, "a.jpg");
            byte[] original = File.ReadAllBytes(a);
            IEncryptedFormatProvider provider = (IEncryptedFormatProvider)ImageFormatProviders.Default["enc"];
            MainFormTests.WithMainWindow(delegate(Form main)
            {
                IImageData imageData = Storage[m_ids["a"]];
                Select(main, "a");
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "secret"; });
                Item(main, "EncryptToolStripMenuItem").PerformClick();
                Assert.False(File.Exists(a));
                Assert.True(imageData.Encrypted);
                Assert.ThrowsAny<Exception>(delegate { Image.FromFile(a + ".enc"); });
                Assert.Null(imageData.FormatProvider.LoadImage(imageData));

                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "wrong"; });
                Item(main, "UnLockToolStripMenuItem").PerformClick();
                Assert.Null(imageData.FormatProvider.LoadImage(imageData));
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "secret"; });
                Item(main, "UnLockToolStripMenuItem").PerformClick();
                using (Image image = imageData.FormatProvider.LoadImage(imageData))
                {
                    Assert.Equal(new Size(64, 48), image.Size);
                }

                Item(main, "ClearCachedPasswordsToolStripMenuItem").PerformClick();
                Assert.False(provider.IsCached(a + ".enc"));
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "secret"; });
                Item(main, "DecryptToolStripMenuItem").PerformClick();
                provider.ClearKeys();
            });

            Assert.Equal(original, File.ReadAllBytes(a));
            Assert.False(File.Exists(a + ".enc"));
            Storage.LoadImageList();
            Assert.Equal(a, Storage[m_ids["a"]].FileName);
        }

        private void Select(Form main, params string[] names)
        {
            MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)main.GetType().GetField("photoThumbViewer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            foreach (int imageId in new List<int>(grid.SelectedImages))
            {
                grid.SelectImage(imageId, false);
            }
            foreach (string name in names)
            {
                grid.SelectImage(m_ids[name], true);
            }
        }

        private static ToolStripItem Item(Form main, string name)
        {
            return (ToolStripItem)main.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        /// <summary>
        /// Once the next dialog shows, fills it in and presses its OK button (a message box is
        /// closed by the answer itself).
        /// </summary>
        private static void Answer(Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible)
                    {
                        timer.Dispose();
                        answer(form);
                        if (form.AcceptButton != null)
                        {
                            form.AcceptButton.PerformClick();
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        private static List<T> Find<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                {
                    found.Add((T)control);
                }
                found.AddRange(Find<T>(control));
            }
            return found;
        }
    }
}
