/*
 * Drives the main window's menu items against a catalogue of three rows, a, b and c, each recorded
 * as 64x48. Afterwards the catalogue is reloaded through the Storage singleton to check what was
 * saved. Each test opens the window with WithMainWindow, picks images in its thumbnail grid with
 * Select, and reaches controls and menu items by their private field names through Field. A dialog
 * opened by a click is handled by an Answer registered just before that click, and Find locates
 * the dialog's controls by type. The constructor maps each picture name to the id the catalogue
 * gave it, and every selection and lookup goes through that map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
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
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The main window's operations on the selected images, run from its menus on a catalogue of
    /// three 64x48 pictures a, b and c; the dialogs they open are answered as a user would.
    /// </summary>
    public class ImageOperationsTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance; Dispose deletes it along with everything the
        /// tests put there.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "imageoperations-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Maps a name without its extension ("a", "b", "c") to its catalogue id, filled once the
        /// rows are saved.
        /// </summary>
        private readonly Dictionary<string, int> m_ids = new Dictionary<string, int>();

        private static Storage Storage
        {
            get { return Singleton<Storage>.Instance; }
        }

        public ImageOperationsTests()
        {
            NewCatalogue(m_folder);
            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            foreach (string name in new[] { "a", "b", "c" })
            {
                DataRow row = AddPicture(images, Path.Combine(m_folder, name + ".jpg"));
                // The rows claim 64x48, which the rotation test expects to become 48x64.
                row["Width"] = 64;
                row["Height"] = 48;
            }
            // Ids are read from the rows only after this save, which is where the catalogue
            // assigns them.
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
            foreach (DataRow row in images.Rows)
            {
                m_ids.Add(Path.GetFileNameWithoutExtension((string)row["FullPath"]), (int)row["Id"]);
            }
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
            WithMainWindow(delegate(Form main)
            {
                Select(main, "a", "b");
                // Rotation, rating, comment and dates all act on the selection a and b, while c
                // stays untouched for comparison.
                Item(main, "photo_Rotate_RightMenuItem").PerformClick();
                Item(main, "rating_3stars").PerformClick();
                // The comment dialog's first text box receives the text.
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "at the sea"; });
                Item(main, "ChangeCommentStripMenuItem").PerformClick();
                Answer(delegate(Form dialog)
                {
                    List<DateTimePicker> pickers = Find<DateTimePicker>(dialog);
                    // The two date pickers are told apart by position: sorted by Top, the upper
                    // one sets date taken and the lower one date digitized.
                    pickers.Sort(delegate(DateTimePicker x, DateTimePicker y) { return x.Top.CompareTo(y.Top); });
                    pickers[0].Value = taken;
                    pickers[1].Value = digitized;
                });
                Item(main, "DatesToolStripMenuItem").PerformClick();
            });

            // Reloading from the catalogue shows the values were stored, not only held by the open
            // window.
            Storage.LoadImageList();
            foreach (string name in new[] { "a", "b" })
            {
                IImageData imageData = Storage[m_ids[name]];
                // 64x48 turned a quarter becomes 48x64.
                Assert.Equal(new Size(48, 64), imageData.ImageSize);
                Assert.Equal(3, imageData.Rating);
                Assert.Equal("at the sea", imageData.Comment);
                Assert.Equal(taken, imageData.DateTaken);
                Assert.Equal(digitized, imageData.DateDigitized);
            }
            Assert.Equal(new Size(64, 48), Storage[m_ids["c"]].ImageSize);
            // c was never rated, so its rating stays at 0.
            Assert.Equal(0, Storage[m_ids["c"]].Rating);
        }

        [Fact]
        public void DeletingRemovesTheImagesAndTheirFilesOnlyWhenAskedRenamingAReadOnlyFile()
        {
            string a = Path.Combine(m_folder, "a.jpg");
            string b = Path.Combine(m_folder, "b.jpg");
            string c = Path.Combine(m_folder, "c.jpg");
            // c is made read-only so that its file cannot simply be deleted.
            File.SetAttributes(c, FileAttributes.ReadOnly);
            WithMainWindow(delegate(Form main)
            {
                Select(main, "a");
                // The dialog is answered without touching it, leaving its box unchecked, so a
                // leaves the catalogue while its file stays.
                Answer(delegate(Form dialog) { });
                Item(main, "Edit_Delete_MenuItem").PerformClick();
                Assert.True(File.Exists(a));

                Select(main, "b", "c");
                Answer(delegate(Form dialog)
                {
                    // Checking the first check box asks for the files to go too; the nested Answer
                    // handles the notice that read-only c raises during this deletion.
                    Find<CheckBox>(dialog)[0].Checked = true;
                    // The read-only file's notice follows.
                    Answer(delegate(Form alert) { alert.DialogResult = DialogResult.OK; });
                });
                Item(main, "DeletetoolStripMenuItem").PerformClick();
                // Only one file ends in "c.jpg": c.jpg is gone and deleted_c.jpg stands in its
                // place, so the read-only file was renamed rather than removed.
                Assert.Equal(new[] { "deleted_c.jpg" }, Array.ConvertAll(Directory.GetFiles(m_folder, "*c.jpg"), Path.GetFileName));
            });

            Assert.False(File.Exists(b));
            Storage.LoadImageList();
            // All three images, deleted in two steps, are gone from the catalogue.
            Assert.Equal(0, Storage.Count);
        }

        [Fact]
        public void AnEncryptedImageIsUnreadableUntilUnlockedAndDecryptingRestoresItsFile()
        {
            string a = Path.Combine(m_folder, "a.jpg");
            byte[] original = File.ReadAllBytes(a);
            // The shared "enc" provider, used below to check and clear its password cache
            // directly.
            IEncryptedFormatProvider provider = (IEncryptedFormatProvider)ImageFormatProviders.Default["enc"];
            WithMainWindow(delegate(Form main)
            {
                // Taken before encrypting; the asserts below read this same object and expect it
                // to show the changes.
                IImageData imageData = Storage[m_ids["a"]];
                Select(main, "a");
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "secret"; });
                Item(main, "EncryptToolStripMenuItem").PerformClick();
                Assert.False(File.Exists(a));
                Assert.True(imageData.Encrypted);
                // The .enc file is no longer a picture that GDI+ can open.
                Assert.ThrowsAny<Exception>(delegate { Image.FromFile(a + ".enc"); });
                // While locked, loading returns null instead of an image.
                Assert.Null(imageData.FormatProvider.LoadImage(imageData));

                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "wrong"; });
                Item(main, "UnLockToolStripMenuItem").PerformClick();
                // A wrong password leaves the image locked.
                Assert.Null(imageData.FormatProvider.LoadImage(imageData));
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "secret"; });
                Item(main, "UnLockToolStripMenuItem").PerformClick();
                using (Image image = imageData.FormatProvider.LoadImage(imageData))
                {
                    Assert.Equal(new Size(64, 48), image.Size);
                }

                // Clearing cached passwords drops the key for the .enc file, so decrypting must
                // ask for the password again.
                Item(main, "ClearCachedPasswordsToolStripMenuItem").PerformClick();
                Assert.False(provider.IsCached(a + ".enc"));
                Answer(delegate(Form dialog) { Find<TextBox>(dialog)[0].Text = "secret"; });
                Item(main, "DecryptToolStripMenuItem").PerformClick();
                // The provider comes from ImageFormatProviders.Default and outlives this test, so
                // its keys are cleared here.
                provider.ClearKeys();
            });

            // Byte-for-byte equal to the file before encryption.
            Assert.Equal(original, File.ReadAllBytes(a));
            Assert.False(File.Exists(a + ".enc"));
            Storage.LoadImageList();
            // The catalogue path names a.jpg again, not the .enc file.
            Assert.Equal(a, Storage[m_ids["a"]].FileName);
        }

        [Fact]
        public void MovedImagesStayLinkedAndAFileOfTheSameNameThereIsNotOverwritten()
        {
            string folder = Path.Combine(m_folder, "moved");
            Directory.CreateDirectory(folder);
            // A different file already named b.jpg sits in the destination, and its text must
            // survive the move.
            File.WriteAllText(Path.Combine(folder, "b.jpg"), "taken");
            bool told = false;
            WithMainWindow(delegate(Form main)
            {
                // Registered before the move, since the clash with b.jpg raises a notice; told
                // records that the notice appeared.
                Answer(delegate(Form alert) { told = true; alert.DialogResult = DialogResult.OK; });
                List<IImageData> images = new List<IImageData> { Storage[m_ids["a"]], Storage[m_ids["b"]] };
                // MoveImages is private, so it is called through reflection with the images and
                // the destination folder.
                main.GetType().GetMethod("MoveImages", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { images, folder });
            });

            Assert.True(told);
            Assert.Equal("taken", File.ReadAllText(Path.Combine(folder, "b.jpg")));
            Assert.False(File.Exists(Path.Combine(m_folder, "a.jpg")));
            Storage.LoadImageList();
            Assert.Equal(Path.Combine(folder, "a.jpg"), Storage[m_ids["a"]].FileName);
            // b, which could not be moved, stays linked to its old path.
            Assert.Equal(Path.Combine(m_folder, "b.jpg"), Storage[m_ids["b"]].FileName);
            Assert.True(File.Exists(Storage[m_ids["a"]].FileName));
        }

        [Fact]
        public void InvertSelectionSelectsTheImagesThatWereNot()
        {
            WithMainWindow(delegate(Form main)
            {
                Select(main, "b");
                Item(main, "invertSelectionToolStripMenuItem").PerformClick();
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                // b was the selection, so inverting it selects a and c; sorting makes the check
                // independent of selection order.
                Assert.Equal(new[] { m_ids["a"], m_ids["c"] }, grid.SelectedImages.OrderBy(id => id));
            });
        }

        private void Select(Form main, params string[] names)
        {
            MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
            // Walks a copy of the selection, so deselecting does not change the collection under
            // the loop.
            foreach (int imageId in new List<int>(grid.SelectedImages))
            {
                grid.SelectImage(imageId, false);
            }
            foreach (string name in names)
            {
                // Images are selected in the order the names are given.
                grid.SelectImage(m_ids[name], true);
            }
        }

        private static ToolStripItem Item(Form main, string name)
        {
            return (ToolStripItem)Field(main, name);
        }

        /// <summary>
        /// A depth-first search of every control below parent, not including parent itself. A match
        /// comes before its own descendants, so [0] is the first match in that walk.
        /// </summary>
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
