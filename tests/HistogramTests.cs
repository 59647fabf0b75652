/*
 * Tests the histogram plugin: its processor's chart is measured column by column against known
 * pixel counts, its form's type combo works with no image, and its menu item opens, updates, hides
 * and disposes the form through the plugin interfaces. Bars reads a chart back into 256 bar
 * heights by counting the non-white pixels in each column, starting 5 pixels in. The tests rely on
 * a 266x310 chart whose largest bar is 300 pixels tall.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using MyPhotoIndex.Plugins.Histogram;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using Xunit;

namespace MyPhotoIndex.Tests
{
    public class HistogramTests
    {
        /// <summary>
        /// A 7x3 picture (rows padded to 24 bytes): 14 pixels of (255, 0, 0), then 7 of (30, 60, 90).
        /// The bar of the larger count is 300 pixels tall, the other 150.
        /// </summary>
        [Theory]
        [InlineData(HistogramType.Luminosity, 85, 60)]
        [InlineData(HistogramType.Red, 255, 30)]
        [InlineData(HistogramType.Green, 0, 60)]
        [InlineData(HistogramType.Blue, 0, 90)]
        public void CountsThePixelsOfEachValue(HistogramType type, int first, int second)
        {
            using (Bitmap picture = new Bitmap(7, 3, PixelFormat.Format24bppRgb))
            {
                for (int i = 0; i < 21; i++)
                {
                    // Index i walks the rows left to right: i below 14 fills the first two rows
                    // with red, and the last row gets (30, 60, 90).
                    picture.SetPixel(i % 7, i / 7, i < 14 ? Color.FromArgb(255, 0, 0) : Color.FromArgb(30, 60, 90));
                }
                HistogramProcessor processor = new HistogramProcessor();
                // The processor is given its image before CalculateHistogram reads it.
                processor.setImage(picture);

                int[] bars = Bars(processor.CalculateHistogram(type));
                int[] expected = new int[256];
                // The count of 14 gets the full 300-pixel bar and 7 gets half of it, 150; every
                // other value must have no bar. For luminosity the second colour averages (30 + 60
                // + 90) / 3 = 60.
                expected[first] = 300;
                expected[second] = 150;
                Assert.Equal(expected, bars);
            }
        }

        /// <summary>
        /// The bar heights of a histogram chart: its non-white pixels, column by column.
        /// </summary>
        private static int[] Bars(Image chart)
        {
            Bitmap bitmap = (Bitmap)chart;
            // A chart of any other size fails here, before its columns are read; a width of 266
            // leaves 5 pixels on each side of the 256 value columns.
            Assert.Equal(new Size(266, 310), bitmap.Size);
            int[] bars = new int[256];
            for (int i = 0; i < 256; i++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // ARGB values are compared because Color.White is a named color and GetPixel
                    // returns an unnamed one, so Color equality would never match.
                    if (bitmap.GetPixel(i + 5, y).ToArgb() != Color.White.ToArgb())
                    {
                        bars[i]++;
                    }
                }
            }
            return bars;
        }

        [Fact]
        public void ChangingTheTypeBeforeAnySelectionShowsTheNoImageNotice()
        {
            Type formType = typeof(HistogramProcessor).Assembly.GetType("MyPhotoIndex.Plugins.Histogram.HistogramForm");
            // The form's constructor takes one argument, passed here as null, so the form opens
            // with no image.
            using (Form form = (Form)Activator.CreateInstance(formType, new object[] { null }))
            {
                form.Show();
                // Index 1 changes the histogram type; even with no image, the picture box must get
                // an image, which is the no-image notice.
                form.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
                Assert.NotNull(form.Controls.OfType<PictureBox>().Single().Image);
                formType.GetMethod("CloseForm").Invoke(form, null);
            }
        }

        [Fact]
        public void TheMenuItemOpensTheHistogramOfTheSelectedImage()
        {
            // Load returns a context whose Images table the plugin reads; id 7 is mapped below to
            // a red picture.
            TestPlugins context = TestPlugins.Load();
            string fileName = Path.Combine(Path.GetTempPath(), "histogram-test.png");
            using (Bitmap thumbnail = new Bitmap(40, 30))
            {
                using (Graphics graphics = Graphics.FromImage(thumbnail))
                {
                    graphics.Clear(Color.Red);
                }
                thumbnail.Save(fileName, ImageFormat.Png);
            }
            IImageData image = ImageFormatProviders.Default["png"].GetImageMetaData(fileName);
            // Image.FromFile keeps the file open until the image is disposed, which is why the
            // thumbnail is disposed before the file is deleted at the end.
            image.Thumbnail = Image.FromFile(fileName);
            context.Images[7] = image;

            IUtilityPlugin histogram = Manager.GetPlugins<IUtilityPlugin>().Single(plugin => plugin.Name == "Histogram");
            List<IPluginMenuInfo> menus = new List<IPluginMenuInfo>();
            histogram.RegisterMenues(menus);
            IPluginMenuInfo menu = Assert.Single(menus);
            Assert.Equal("Show histogram", menu.Name);

            // A click with the selection [7] opens the form on that image.
            menu.InvokeMenuItemClick(new PluginMenuClickEventArgs(new List<int> { 7 }.AsReadOnly()));
            Form form = Application.OpenForms.Cast<Form>().Single(open => open.Name == "HistogramForm");
            PictureBox chart = form.Controls.OfType<PictureBox>().Single();
            Assert.True(form.Visible);
            // Luminosity first: red is (255 + 0 + 0) / 3 = 85.
            Assert.Equal(300, Bars(chart.Image)[85]);
            PluginMenuStateQueryEventArgs state = new PluginMenuStateQueryEventArgs();
            menu.InvokeMenuItemQueryState(state);
            // The menu item reports itself disabled while the form is showing.
            Assert.False(state.Enabled);

            histogram.ImageSelectionChanged(new List<int> { 7, 8 }.AsReadOnly(), null);
            // With two images selected, the chart is replaced by an image of a different size from
            // the histogram.
            Assert.NotEqual(new Size(266, 310), chart.Image.Size);

            // Closing hides the window; unloading closes it.
            form.Close();
            Assert.False(form.Visible);
            state = new PluginMenuStateQueryEventArgs();
            menu.InvokeMenuItemQueryState(state);
            // Once the form is hidden, the menu item is enabled again.
            Assert.True(state.Enabled);
            histogram.Unload();
            Assert.True(form.IsDisposed);
            // The thumbnail is disposed first so that File.Delete is not refused while the file is
            // still open.
            image.Thumbnail.Dispose();
            File.Delete(fileName);
        }
    }
}
