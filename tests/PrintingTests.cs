/*
 * Prints every loaded print layout on one image more than its name says a page holds, then checks
 * by colour how the images split across the pages. Each image is a flat PNG of its own colour,
 * read back through the png format provider into the image data the layout takes. The layout's
 * PrintDocument is given PageDrawer as its controller, which keeps each page as a bitmap. ImagesOn
 * then counts which of those exact colours appear among a page's pixels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using Xunit;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The print layouts (004) on photos of one colour each, printed through a controller that
    /// draws the pages on bitmaps. Mono's page settings need an installed printer (README: the
    /// cups-pdf printer); nothing is sent to it.
    /// </summary>
    public class PrintingTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, made in the constructor and deleted
        /// with its contents in Dispose.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "printing-" + Guid.NewGuid().ToString("N"));

        public PrintingTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void EachLayoutPrintsAsManyImagesAPageAsItsNameSays()
        {
            TestPlugins.Load();
            foreach (IPrintPlugin plugin in Manager.GetPrintPlugins())
            {
                // "28 images / page", "2 4"x6" images / page": one image more than a page holds.
                int perPage = int.Parse(plugin.Name.Split(' ')[0]);
                List<IImageData> images = new List<IImageData>();
                // Writes perPage + 1 images: with 2 per page these are 0.png, 1.png and 2.png, so
                // the layout should give a full first page and one image on the second.
                for (int i = 0; i <= perPage; i++)
                {
                    string fileName = Path.Combine(m_folder, i + ".png");
                    using (Bitmap bitmap = new Bitmap(60, 40))
                    {
                        using (Graphics graphics = Graphics.FromImage(bitmap))
                        {
                            graphics.Clear(ColourOf(i));
                        }
                        bitmap.Save(fileName, ImageFormat.Png);
                    }
                    images.Add(ImageFormatProviders.Default["png"].GetImageMetaData(fileName));
                }

                PageDrawer pages = new PageDrawer();
                PrintDocument document = plugin.GetPrintDocument(images.AsReadOnly());
                document.PrintController = pages;
                // Print runs the layout's page events through the controller set above instead of
                // a printer.
                document.Print();

                // The layout's name is the failure message, so a failure names the layout that
                // broke.
                Assert.True(pages.Pages.Count == 2, plugin.Name);
                Assert.Equal(perPage, ImagesOn(pages.Pages[0], perPage + 1));
                Assert.Equal(1, ImagesOn(pages.Pages[1], perPage + 1));
            }
        }

        /// <summary>
        /// Gives each index its own colour: image 0 is (20, 200, 100) and image 1 is (27, 195,
        /// 100). Red stays within 0 to 255 up to index 33 and green up to index 40; the 28-per-page
        /// layout uses indices up to 28 (216, 60, 100).
        /// </summary>
        private static Color ColourOf(int image)
        {
            return Color.FromArgb(20 + image * 7, 200 - image * 5, 100);
        }

        /// <summary>
        /// How many of the images' colours the page shows.
        /// </summary>
        private static int ImagesOn(Bitmap page, int images)
        {
            // Locks the whole page as 32-bit ARGB, so each pixel copies out as one int in the same
            // form that ToArgb returns.
            BitmapData data = page.LockBits(new Rectangle(Point.Empty, page.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] pixels = new int[page.Width * page.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            page.UnlockBits(data);

            // Only exact matches count, so a pixel blended with a neighbour or with the white page
            // does not stand for an image.
            HashSet<int> colours = new HashSet<int>(pixels);
            int count = 0;
            for (int i = 0; i < images; i++)
            {
                if (colours.Contains(ColourOf(i).ToArgb()))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Draws each page on a white bitmap large enough for either orientation.
        /// </summary>
        private class PageDrawer : PrintController
        {
            public List<Bitmap> Pages = new List<Bitmap>();

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                int side = Math.Max(e.PageBounds.Width, e.PageBounds.Height);
                Bitmap page = new Bitmap(side, side);
                Pages.Add(page);
                Graphics graphics = Graphics.FromImage(page);
                // The white background cannot match any image colour, because every generated
                // colour has a blue of 100.
                graphics.Clear(Color.White);
                return graphics;
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                e.Graphics.Dispose();
            }
        }
    }
}
