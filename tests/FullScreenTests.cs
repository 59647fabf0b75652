/*
 * Drives the program's full-screen form, created by reflection over a catalogue of two pictures,
 * and checks each slide-show effect plugin pixel by pixel. Each form test first calls
 * LoadCatalogue, which saves two blank JPEGs of different sizes into a per-instance temp folder,
 * writes their rows to the catalogue and reloads the Storage singleton. WithFullScreen then gives
 * the form that singleton as its image list, shows it and runs the test body on the calling
 * thread. Private members are read through Field, and WaitFor pumps messages until a condition
 * holds, so timers and handlers can run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The full screen view of the program in bin/ on a catalogue of two pictures of different
    /// sizes, and the slide show effects of bin/Plugins.
    /// </summary>
    public class FullScreenTests : IDisposable
    {
        /// <summary>
        /// A fresh folder name per test instance, since xUnit creates a new instance for each test,
        /// so tests never share a catalogue.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "fullscreen-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Only LoadCatalogue creates the folder; the effect test never calls it, so for that
            // test both CloseImageBank and the delete are skipped.
            if (Directory.Exists(m_folder))
            {
                CloseImageBank();
                Directory.Delete(m_folder, true);
            }
        }

        [Fact]
        public void ShowsTheFirstImageThenTheSlideShowMovesToTheNextAndEnds()
        {
            List<IImageData> images = LoadCatalogue();
            WithFullScreen(delegate(Form form, Form toolstrip)
            {
                // The two pictures are 64x48 and 40x60, so the size of the form's loaded image
                // tells which one is on screen.
                WaitFor(delegate { return ShownSize(form) == images[0].ImageSize; });
                Assert.Equal(new[] { images[0].Id }, Viewer(form).SelectedImages);

                ((ToolStripComboBox)Field(toolstrip, "intervalComboBox")).SelectedItem = 2;
                ToolStripButton slideShow = (ToolStripButton)Field(toolstrip, "slideShowButton");
                // PerformClick runs the button's click handler as a user click would.
                slideShow.PerformClick();
                WaitFor(delegate { return ShownSize(form) == images[1].ImageSize; });
                Assert.Equal(new[] { images[1].Id }, Viewer(form).SelectedImages);
                // With two pictures the show ends after the second; the test sees that as the
                // button turning unchecked, and the selection must stay on the last picture.
                WaitFor(delegate { return !slideShow.Checked; });
                Assert.Equal(new[] { images[1].Id }, Viewer(form).SelectedImages);
            });
        }

        [Fact]
        public void StoppingTheSlideShowKeepsThePicture()
        {
            List<IImageData> images = LoadCatalogue();
            WithFullScreen(delegate(Form form, Form toolstrip)
            {
                WaitFor(delegate { return ShownSize(form) == images[0].ImageSize; });
                // Both methods are public but live on a type the tests only reach by name, so they
                // are invoked through reflection; the show is started with 1 and stopped at once.
                Program.GetType("MyPhotoIndex.FullScreenForm").GetMethod("StartSlideShow").Invoke(form, new object[] { 1 });
                Program.GetType("MyPhotoIndex.FullScreenForm").GetMethod("StopSlideShow").Invoke(form, null);
                // Pumping messages for 1.5 seconds gives any tick still pending from the stopped
                // show time to fire; the first picture must still be selected afterwards.
                DateTime until = DateTime.Now.AddSeconds(1.5);
                WaitFor(delegate { return DateTime.Now > until; });
                Assert.Equal(new[] { images[0].Id }, Viewer(form).SelectedImages);
            });
        }

        [Fact]
        public void CtrlZoomsOnlyWithPlusOrMinusAndSpaceWithoutASelectionDoesNothing()
        {
            List<IImageData> images = LoadCatalogue();
            WithFullScreen(delegate(Form form, Form toolstrip)
            {
                WaitFor(delegate { return ShownSize(form) == images[0].ImageSize; });
                // ProcessCmdKey is protected, so it is found with NonPublic | Instance flags and
                // called with an empty Message and the key data.
                MethodInfo processCmdKey = form.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
                object size = Field(form, "m_imageDrawSize");
                // Ctrl with a key other than plus or minus must return false and leave the draw
                // size as it was; Ctrl+Oemplus must be handled and change it.
                Assert.False((bool)processCmdKey.Invoke(form, new object[] { new Message(), Keys.Control | Keys.OemQuestion }));
                Assert.Equal(size, Field(form, "m_imageDrawSize"));
                Assert.True((bool)processCmdKey.Invoke(form, new object[] { new Message(), Keys.Control | Keys.Oemplus }));
                Assert.NotEqual(size, Field(form, "m_imageDrawSize"));

                // The first picture is selected, and then Space is sent through the form's private
                // KeyDown handler; the viewer must be left with no selected images.
                Viewer(form).SelectImage(images[0].Id, false);
                form.GetType().GetMethod("FullScreenForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, new KeyEventArgs(Keys.Space) });
                Assert.Empty(Viewer(form).SelectedImages);
            });
        }

        [Fact]
        public void EachEffectEndsWithTheNewPictureInItsBounds()
        {
            // Loads the plugins so Manager can list the slide-show effects; the test expects
            // exactly five of them.
            TestPlugins.Load();
            // The new picture's area, x 20 to 69 and y 10 to 49, sits inside the 90x60 screen with
            // a margin on every side, so pixels outside it are checked too.
            Rectangle newBounds = new Rectangle(20, 10, 50, 40);
            using (Bitmap oldImage = new Bitmap(90, 60))
            using (Bitmap newImage = new Bitmap(newBounds.Width, newBounds.Height))
            {
                using (Graphics g = Graphics.FromImage(oldImage))
                {
                    // A solid red old picture means that any of it left on screen after an effect
                    // fails the check.
                    g.Clear(Color.Red);
                }
                for (int x = 0; x < newImage.Width; x++)
                {
                    for (int y = 0; y < newImage.Height; y++)
                    {
                        // A gradient makes each pixel depend on its position, so a shifted or
                        // scaled draw is caught; the largest values, at (49, 39), are (245, 234,
                        // 200) and stay within byte range.
                        newImage.SetPixel(x, y, Color.FromArgb(x * 5, y * 6, 200));
                    }
                }

                IList<ISlideShowEffectPlugin> effects = Manager.GetPlugins<ISlideShowEffectPlugin>();
                Assert.Equal(5, effects.Count);
                foreach (ISlideShowEffectPlugin effect in effects)
                {
                    // Each effect starts from its own fresh copy of the old picture as the screen.
                    using (Bitmap screen = new Bitmap(oldImage))
                    {
                        using (Graphics g = Graphics.FromImage(screen))
                        {
                            // The screen area and the old picture's bounds are both the full
                            // 90x60; the new picture goes into newBounds.
                            effect.Transform(g, new Rectangle(0, 0, 90, 60), oldImage, newImage, new Rectangle(0, 0, 90, 60), newBounds);
                        }
                        for (int x = 0; x < screen.Width; x++)
                        {
                            for (int y = 0; y < screen.Height; y++)
                            {
                                // Outside newBounds every effect must leave (64, 64, 64) gray over
                                // the red. Inside, the expected pixel is the new picture's at the
                                // offset into it: screen (25, 12) maps to (5, 2).
                                Color expected = newBounds.Contains(x, y) ? newImage.GetPixel(x - newBounds.X, y - newBounds.Y) : Color.FromArgb(64, 64, 64);
                                Color actual = screen.GetPixel(x, y);
                                // Each of R, G and B may differ by up to 3, which allows small
                                // rounding differences in drawing; alpha is not compared.
                                Assert.True(Math.Abs(expected.R - actual.R) <= 3 && Math.Abs(expected.G - actual.G) <= 3 && Math.Abs(expected.B - actual.B) <= 3,
                                    effect.Name + " at " + x + "," + y + ": " + actual + " for " + expected);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A catalogue of a 64x48 and a 40x60 picture, loaded into Storage; returns its images in
        /// the order Storage shows them.
        /// </summary>
        private List<IImageData> LoadCatalogue()
        {
            // The folder is created here and not in a constructor, so the Exists check in Dispose
            // tells whether a catalogue was made.
            Directory.CreateDirectory(m_folder);
            string dbPath = Path.Combine(m_folder, "index.mdb");
            CurrentCatalogue(dbPath);
            MyPhotoIndexDataSet.ImagesDataTable table = new MyPhotoIndexDataSet.ImagesDataTable();
            foreach (Size size in new[] { new Size(64, 48), new Size(40, 60) })
            {
                // The files are named by width, 64.jpg and 40.jpg, which cannot clash because the
                // widths differ.
                string path = Path.Combine(m_folder, size.Width + ".jpg");
                using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
                {
                    bitmap.Save(path, ImageFormat.Jpeg);
                }
                DataRow row = table.NewRow();
                row["FullPath"] = path;
                row["Width"] = size.Width;
                row["Height"] = size.Height;
                // LastUpdated is taken from the file just written, so the row agrees with the file
                // on disk.
                row["LastUpdated"] = File.GetLastWriteTime(path);
                table.Rows.Add(row);
            }
            // The rows go into the catalogue before Storage reloads from it.
            DataAccessProvider.Instance.UpdateDataTable(table, false, true);
            Singleton<Storage>.Instance.LoadImageList();
            // The images are copied in Storage's enumeration order, which the tests treat as the
            // first and second pictures shown.
            return new List<IImageData>(Singleton<Storage>.Instance);
        }

        private static void WithFullScreen(Action<Form, Form> test)
        {
            // The form type is found by name in the program's assembly and created with its
            // parameterless constructor.
            Form form = (Form)Activator.CreateInstance(Program.GetType("MyPhotoIndex.FullScreenForm"));
            try
            {
                // The image list is set before Show; DoEvents then handles the messages queued by
                // showing the form before the test body runs.
                form.GetType().GetProperty("ImageList").SetValue(form, Singleton<Storage>.Instance, null);
                form.Show();
                Application.DoEvents();
                // The toolstrip is a separate window kept in a private field of the form and is
                // passed as the second argument.
                test(form, (Form)Field(form, "m_toolstrip"));
            }
            finally
            {
                // Close and Dispose are in finally, so the form is torn down even when an
                // assertion in the body throws.
                form.Close();
                form.Dispose();
            }
        }

        private static MyPhotoIndexThumbnailViewer Viewer(Form form)
        {
            return (MyPhotoIndexThumbnailViewer)Field(form, "myPhotoIndexThumbnailViewer1");
        }

        /// <summary>
        /// The size of the picture the view has loaded.
        /// </summary>
        private static Size ShownSize(Form form)
        {
            Image image = (Image)Field(form, "m_image");
            // Returns Size.Empty until a picture is loaded, so comparisons with a real picture
            // size simply fail rather than throwing.
            return image == null ? Size.Empty : image.Size;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls against a 10-second deadline and pumps messages between checks so that timers
            // and handlers on this thread can run.
            DateTime timeout = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                // The deadline is checked only after the condition fails, so a condition that
                // already holds returns at once; one that never holds fails the test with "timed
                // out".
                Assert.True(DateTime.Now < timeout, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
