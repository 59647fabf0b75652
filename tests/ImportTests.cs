/*
 * Imports pictures into an empty catalogue in two ways and checks what the catalogue holds after
 * reloading. One path runs through the import wizard's pages over a folder tree; the other runs
 * through CameraImageDataImporter over a FolderCamera that serves a folder as a camera's memory.
 * The constructor creates the catalogue and loads the tag and image singletons that importing adds
 * to, and Dispose closes the image bank before removing the folder. The wizard test runs the
 * import's worker through FormSynchronizationContext and pumps messages until the wizard reaches
 * its last page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CameraStandIn;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Importer;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// Import from disk (the wizard) and from a camera (the stand-in) into a new, empty catalogue.
    /// </summary>
    public class ImportTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));

        public ImportTests()
        {
            NewCatalogue(m_folder);
            Singleton<ImageTagCollection>.Instance.Load(DataAccessProvider.Instance);
            Singleton<Storage>.Instance.LoadImageList();
        }

        public void Dispose()
        {
            CloseImageBank();
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// A picture of random pixels, so that it is not small.
        /// </summary>
        private static void Picture(string path, int width, int height, ImageFormat format)
        {
            // Seeded with the width, so a picture of a given width gets the same pixels on every
            // run.
            Random random = new Random(width);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        // Random colours keep the compressed file large. The 120x120 noise picture
                        // is listed by the wizard, while the 16x16 one is not.
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                    }
                }
                bitmap.Save(path, format);
            }
        }

        [Fact]
        public void TheWizardImportsTheImagesItFindsInAFolderTreeWithTheirDateThumbnailAndTagAndReportsAFileThatFails()
        {
            string photos = Path.Combine(m_folder, "photos");
            Directory.CreateDirectory(Path.Combine(photos, "sub"));
            // Reuses the EXIF picture that ImageFormatTests writes: its name is read from the
            // private field, the file is copied, and Dispose deletes the temporary original.
            ImageFormatTests exifPhoto = new ImageFormatTests();
            File.Copy((string)Field(exifPhoto, "m_fileName"), Path.Combine(photos, "exif.jpg"));
            exifPhoto.Dispose();
            using (FileStream file = new FileStream(Path.Combine(photos, "exif.jpg"), FileMode.Append))
            {
                // Past the end of the picture, so that it is larger than 30 KB.
                file.Write(new byte[40 * 1024], 0, 40 * 1024);
            }
            Picture(Path.Combine(photos, "sub", "noise.PNG"), 120, 120, ImageFormat.Png);
            Picture(Path.Combine(photos, "tiny.jpg"), 16, 16, ImageFormat.Jpeg);
            File.WriteAllBytes(Path.Combine(photos, "notes.txt"), new byte[40 * 1024]);
            // Zero bytes under an image extension: the wizard lists the file, and then importing
            // it fails.
            File.WriteAllBytes(Path.Combine(photos, "broken.jpg"), new byte[40 * 1024]);

            // The wizard type is looked up by name in the program's assembly and created with its
            // parameterless constructor.
            Type wizardType = Program.GetType("MyPhotoIndex.Wizards.Import.ImageFilesImportWizard");
            SynchronizationContext context = SynchronizationContext.Current;
            using (Form wizard = (Form)Activator.CreateInstance(wizardType))
            {
                wizard.Show();
                ((RadioButton)Field(wizard, "rbtSerachFolders")).Checked = true;
                ((ListBox)Field(wizard, "listBox1")).Items.Add(photos);
                Button next = (Button)Field(wizard, "NextButton");
                // Two Next clicks reach the page that lists what was found; neither tiny.jpg nor
                // notes.txt appears there.
                next.PerformClick();
                next.PerformClick();
                MyPhotoIndexThumbnailViewer viewer = (MyPhotoIndexThumbnailViewer)Field(wizard, "myPhotoIndexThumbnailViewer1");
                Assert.Equal(new[] { "broken.jpg", "exif.jpg", "noise.PNG" }, Names(viewer.ImageList));

                next.PerformClick();
                ((RadioButton)Field(wizard, "tagAllImagesRadioButton")).Checked = true;
                ((TextBox)Field(wizard, "newTagNameTextBox")).Text = "Trip";
                // Set just before the Next that starts importing, so the worker's reports are
                // posted to the wizard. The earlier context is restored once the wizard is closed.
                SynchronizationContext.SetSynchronizationContext(new FormSynchronizationContext(wizard));
                next.PerformClick();
                // Waits up to 60 seconds for page 5, running posted messages meanwhile; without
                // DoEvents the posts could not run on this thread.
                DateTime end = DateTime.Now.AddSeconds(60);
                while ((int)wizardType.GetProperty("PageNumber").GetValue(wizard, null) != 5 && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                // The file that failed is the only one listed on the last page.
                Assert.Equal(new[] { Path.Combine(photos, "broken.jpg") }, ((ListBox)Field(wizard, "listBox2")).Items.OfType<string>());
                next.PerformClick();
            }
            SynchronizationContext.SetSynchronizationContext(context);

            Storage storage = Singleton<Storage>.Instance;
            Assert.Equal(new[] { "exif.jpg", "noise.PNG" }, Names(storage));
            // With the source folder gone, everything checked after the reload has to come from
            // the catalogue.
            Directory.Delete(photos, true);
            storage.LoadImageList();
            int tripId = Singleton<ImageTagCollection>.Instance.Tags.Find(delegate(Interfaces.Tagging.IImageTag tag) { return tag.Name == "Trip"; }).Id;
            foreach (IImageData image in storage.UnFiltered.Values)
            {
                // Each image carries exactly one tag, the new "Trip".
                Assert.Equal(new[] { tripId }, image.Tags);
                // Stored thumbnails have their longer side at 256.
                Assert.Equal(256, Math.Max(image.Thumbnail.Width, image.Thumbnail.Height));
            }
            Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), storage.FindByPath(Path.Combine(photos, "exif.jpg")).DateTaken);
        }

        [Fact]
        public void ImagesOnTheCameraAreTransferredAndImportedAndDeletedFromItWhenAsked()
        {
            // Two images of one name, in two of the camera's folders.
            string memory = Path.Combine(m_folder, "camera", "DCIM");
            Directory.CreateDirectory(Path.Combine(memory, "100CAM"));
            Directory.CreateDirectory(Path.Combine(memory, "101CAM"));
            Picture(Path.Combine(memory, "100CAM", "IMG_0001.JPG"), 40, 30, ImageFormat.Jpeg);
            Picture(Path.Combine(memory, "101CAM", "IMG_0001.JPG"), 30, 40, ImageFormat.Jpeg);
            File.WriteAllText(Path.Combine(memory, "INFO.TXT"), "not an image");
            ICamera camera = new FolderCamera(Path.Combine(m_folder, "camera"));
            // Three entries, the two pictures and INFO.TXT, each given relative to the camera's
            // root.
            string[] images = camera.Images;
            Assert.Equal(3, images.Length);

            string folder = Path.Combine(m_folder, "transferred");
            CameraImageDataImporter importer = new CameraImageDataImporter("camera-batch", camera);
            importer.ImportFromCamera(images, folder, new Size(64, 64));
            importer.DeleteImportedImages();

            // Only the text file fails. It is reported at its transferred path, which shows the
            // camera's DCIM folder being kept under the destination.
            Assert.Equal(new[] { Path.Combine(folder, "DCIM", "INFO.TXT") }, importer.Errors.ConvertAll(delegate(ImageImportException error) { return error.FileName; }));
            // Deleting after import removes only the images that were imported, so the failed file
            // stays on the camera.
            Assert.Equal(new[] { Path.Combine("DCIM", "INFO.TXT") }, camera.Images);
            Singleton<Storage>.Instance.LoadImageList();
            // Both pictures named IMG_0001.JPG are imported, and neither replaces the other.
            Assert.Equal(new[] { "IMG_0001.JPG", "IMG_0001.JPG" }, Names(Singleton<Storage>.Instance));
            foreach (IImageData image in Singleton<Storage>.Instance)
            {
                // Every imported image carries the batch name given to the importer.
                Assert.Equal("camera-batch", image.ImportBatchNumber);
                Assert.True(File.Exists(image.FileName));
            }
        }

        /// <summary>
        /// Mono's WinForms context posts through a control of the first thread that made one,
        /// which can be a progress window's thread that has ended (a main-window test's start, see
        /// Program.Main); here the wizard's worker reports back through the wizard itself.
        /// </summary>
        private class FormSynchronizationContext : SynchronizationContext
        {
            /// <summary>
            /// The control whose thread runs every posted callback.
            /// </summary>
            private Control m_control;

            public FormSynchronizationContext(Control control)
            {
                m_control = control;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                // BeginInvoke queues the callback on the control's thread and returns at once, as
                // Post requires.
                m_control.BeginInvoke(d, state);
            }
        }

        private static string[] Names(IImageCollection images)
        {
            List<string> names = new List<string>();
            foreach (IImageData image in images)
            {
                names.Add(Path.GetFileName(image.FileName));
            }
            // An ordinal sort, so the expected arrays can be written in a fixed order, with
            // "broken.jpg" before "exif.jpg" before "noise.PNG".
            names.Sort(StringComparer.Ordinal);
            return names.ToArray();
        }
    }
}
