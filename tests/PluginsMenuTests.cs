/*
 * Drives the plug-in commands of the main window and checks what reaches the plug-ins, reaching
 * private controls and plug-in state by reflection. Each test runs inside WithMainWindow on the
 * catalogue that the m_catalogue instance prepares. It selects images in the thumbnail grid,
 * queues answers for the modal dialogs with Answer, and then clicks the menu item that opens them.
 * The share test puts a recording plug-in straight into Manager's private plug-in list. The print
 * test points the print dialog's document at a controller that only counts pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The plug-ins' commands in the main window (printing, the Plugins menu, sharing), started on
    /// MainFormTests' catalogue of three pictures. The dialogs they open are answered by a timer.
    /// </summary>
    public class PluginsMenuTests : IDisposable
    {
        /// <summary>
        /// xUnit constructs this class once per test, so every test gets its own MainFormTests and
        /// starts from that catalogue's state.
        /// </summary>
        private readonly MainFormTests m_catalogue = new MainFormTests();

        public void Dispose()
        {
            m_catalogue.Dispose();
        }

        [Fact]
        public void ThePluginsMenuShowsTheHistogramOfTheSelectedImage()
        {
            WithMainWindow(delegate(Form main)
            {
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                List<int> ids = Ids(grid.ImageList);
                // Only one image is selected here, so the histogram is drawn for it; the second
                // selection further down changes what the window shows.
                grid.SelectImage(ids[0], true);
                // The window is one for every histogram plug-in; the plug-in's own tests leave theirs closed.
                FieldInfo window = Manager.GetPlugins<IUtilityPlugin>().Last(plugin => plugin.Name == "Histogram").GetType().GetField("ms_histogramForm", BindingFlags.NonPublic | BindingFlags.Static);
                // The static form field is cleared so the click has to create a new window, and
                // reading the field after the click returns the form this click made.
                window.SetValue(null, null);

                ToolStripMenuItem plugins = (ToolStripMenuItem)Field(main, "pluginsToolStripMenuItem");
                // The last one is the main window's; the plug-ins other tests loaded registered theirs too.
                ToolStripItem item = plugins.DropDownItems.Cast<ToolStripItem>().Last(menuItem => menuItem.Text == "Show histogram");
                item.PerformClick();
                Form form = (Form)window.GetValue(null);
                PictureBox chart = form.Controls.OfType<PictureBox>().Single();
                Assert.True(form.Visible);
                Assert.Equal(new Size(266, 310), chart.Image.Size);
                // Opening the drop-down is what refreshes the items' enabled state; with the
                // histogram window now open, the item is expected to be disabled.
                plugins.ShowDropDown();
                Assert.False(item.Enabled);

                // A second selected image: the window shows the notice instead.
                grid.SelectImage(ids[1], true);
                // With two images selected the chart image is expected to be replaced, so only a
                // size different from the single-image chart is checked.
                Assert.NotEqual(new Size(266, 310), chart.Image.Size);
                form.Dispose();
                // Disposing the form and clearing the field again leaves the static slot empty for
                // any later test of the histogram plug-in.
                window.SetValue(null, null);
            });
        }

        [Fact]
        public void ShareSendsTheSelectedImagesAtTheChosenSizeThroughTheChosenPlugin()
        {
            WithMainWindow(delegate(Form main)
            {
                SharePluginRecorder recorder = new SharePluginRecorder();
                ((List<IPlugin>)typeof(Manager).GetField("m_plugins", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Add(recorder);
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                List<int> ids = Ids(grid.ImageList);
                // The third image is selected before the first; the assertion below expects the
                // recorder to receive them in this selection order, not in the grid's order.
                grid.SelectImage(ids[2], true);
                grid.SelectImage(ids[0], true);

                // The share dialog is modal, so its choices are queued before the click that opens
                // it.
                Answer(delegate(Form dialog)
                {
                    dialog.Controls.OfType<ListBox>().Single().SelectedItem = recorder;
                    // Medium
                    dialog.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
                });
                ((ToolStripItem)Field(main, "photo_ShareMenuItem")).PerformClick();

                Assert.Equal(new[] { ids[2], ids[0] }, recorder.Images.Select(image => image.Id));
                Assert.Equal(new Size(800, 600), recorder.Size);
            });
        }

        [Fact]
        public void PrintingTheSelectionWithAChosenLayoutPrintsItsPages()
        {
            WithMainWindow(delegate(Form main)
            {
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                // Every image of the three-picture catalogue is selected, so the two-per-page
                // layout gives 2 + 1 images, which is two pages.
                foreach (int id in Ids(grid.ImageList))
                {
                    grid.SelectImage(id, true);
                }
                PageCounter pages = new PageCounter();
                Answer(delegate(Form dialog)
                {
                    // Last picks the most recently loaded layout of that name when there are
                    // several. The nested Answer is queued only once this dialog is answered, so
                    // it applies to the print dialog that follows.
                    dialog.Controls.OfType<ListBox>().Single().SelectedItem = Manager.GetPrintPlugins().Last(layout => layout.Name == "2 images / page");
                    // Then the print dialog: its printer, the default, prints through the counter.
                    Answer(delegate(Form printDialog)
                    {
                        ((PrintDialog)Field(main, "printDialog1")).Document.PrintController = pages;
                    });
                });
                ((ToolStripItem)Field(main, "rcMenuPrint")).PerformClick();

                Assert.Equal(2, pages.Pages);
            });
        }

        /// <summary>
        /// Share plug-in that keeps the arguments of its last Send for the test to read; Load
        /// returns true.
        /// </summary>
        private class SharePluginRecorder : ISharePlugin
        {
            public ReadOnlyCollection<IImageData> Images;
            public Size Size;

            public void Send(ReadOnlyCollection<IImageData> imageFiles, Size imageSize)
            {
                Images = imageFiles;
                Size = imageSize;
            }

            public Image Icon { get { return null; } }
            public string Name { get { return "Recorder"; } }
            public string Description { get { return null; } }
            public bool Load(IApplicationContext applicationContext) { return true; }
            public void Unload() { }
        }

        /// <summary>
        /// Print controller used in place of the printer: each page is drawn on one reused 100 by
        /// 100 bitmap and only counted.
        /// </summary>
        private class PageCounter : PrintController
        {
            public int Pages;
            private Bitmap m_page = new Bitmap(100, 100);

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Pages++;
                // A new Graphics over the same bitmap for each page; OnEndPage disposes it before
                // the next page starts.
                return Graphics.FromImage(m_page);
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                e.Graphics.Dispose();
            }
        }
    }
}
