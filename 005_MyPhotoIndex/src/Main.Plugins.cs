using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using MyPhotoIndex.Controls;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex
{
    // Printing, the Plugins menu and sharing (issues 15, 16, 17)
    public partial class Main
    {
        /// <summary>
        /// The share sizes, in the order of the ImageSize_ strings; Original has none.
        /// </summary>
        private static readonly Size[] ms_shareImageSizes = new Size[] { new Size(640, 480), new Size(800, 600), new Size(1024, 768), new Size(1600, 1200) };

        private List<IUtilityPlugin> m_utilityPlugins = new List<IUtilityPlugin>();

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSelectedImages();
        }

        private void rcMenuPrint_Click(object sender, EventArgs e)
        {
            PrintSelectedImages();
        }

        private void shareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShareSelectedImages();
        }

        /// <summary>
        /// Prints the selected images with the layout the user chooses among the print plug-ins,
        /// on the printer chosen in the print dialog.
        /// </summary>
        private void PrintSelectedImages()
        {
            ReadOnlyCollection<IImageData> images = GetSelectedImagesData();
            IPrintPlugin[] printPlugins = Manager.GetPrintPlugins();
            if (images.Count == 0 || printPlugins == null)
            {
                return;
            }

            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.NoPrintersInstalled, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IPrintPlugin printPlugin;
            using (SelectPluginForm selectForm = new SelectPluginForm(Print.Text, printPlugins, null))
            {
                if (selectForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                printPlugin = (IPrintPlugin)selectForm.SelectedPlugin;
            }

            using (PrintDocument document = printPlugin.GetPrintDocument(images))
            {
                document.DefaultPageSettings.Landscape = printPlugin.PrintLandscape;
                printDialog1.Document = document;
                if (printDialog1.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    document.Print();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    ApplicationAlert.Show(MyPhotoIndex.Resources.Resources.PrintFailed + Environment.NewLine + ex.Message, MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sends the selected images, at the size the user chooses, through the share plug-in the
        /// user chooses.
        /// </summary>
        private void ShareSelectedImages()
        {
            ReadOnlyCollection<IImageData> images = GetSelectedImagesData();
            ISharePlugin[] sharePlugins = Manager.GetMailPlugins();
            if (images.Count == 0 || sharePlugins == null)
            {
                return;
            }

            string[] sizes = new string[] { MyPhotoIndex.Resources.Resources.ImageSize_Small, MyPhotoIndex.Resources.Resources.ImageSize_Medium,
                MyPhotoIndex.Resources.Resources.ImageSize_Big, MyPhotoIndex.Resources.Resources.ImageSize_VeryBig, MyPhotoIndex.Resources.Resources.ImageSize_Original };
            using (SelectPluginForm selectForm = new SelectPluginForm(shareToolStripButton.Text, sharePlugins, sizes))
            {
                if (selectForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                Size imageSize = Size.Empty;
                if (selectForm.SelectedSize < ms_shareImageSizes.Length)
                {
                    imageSize = ms_shareImageSizes[selectForm.SelectedSize];
                }
                else
                {
                    // The plug-in fits every image in one size: the largest of the selection.
                    foreach (IImageData imageData in images)
                    {
                        imageSize = new Size(Math.Max(imageSize.Width, imageData.ImageSize.Width), Math.Max(imageSize.Height, imageData.ImageSize.Height));
                    }
                }

                ((ISharePlugin)selectForm.SelectedPlugin).Send(images, imageSize);
            }
        }

        private ReadOnlyCollection<IImageData> GetSelectedImagesData()
        {
            List<IImageData> images = new List<IImageData>();
            foreach (int imageId in photoThumbViewer1.SelectedImages)
            {
                images.Add(Singleton<Storage>.Instance[imageId]);
            }
            return images.AsReadOnly();
        }

        #region Plugins menu
        /// <summary>
        /// Fills the Plugins menu with the items the utility plug-ins register, tells those
        /// plug-ins of selection changes, and wires the Photo menu's share item.
        /// </summary>
        private void LoadPluginsMenu()
        {
            foreach (IUtilityPlugin utilityPlugin in Manager.GetPlugins<IUtilityPlugin>())
            {
                List<IPluginMenuInfo> menuInfoList = new List<IPluginMenuInfo>();
                utilityPlugin.RegisterMenues(menuInfoList);
                foreach (IPluginMenuInfo menuInfo in menuInfoList)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(menuInfo.Name, menuInfo.Icon, new EventHandler(pluginMenuItem_Click));
                    menuItem.Tag = menuInfo;
                    pluginsToolStripMenuItem.DropDownItems.Add(menuItem);
                }
                m_utilityPlugins.Add(utilityPlugin);
            }

            pluginsToolStripMenuItem.DropDownOpening += new EventHandler(pluginsToolStripMenuItem_DropDownOpening);
            photoThumbViewer1.SelectionChangedEvent += new EventHandler<SelectedImageInfo>(utilityPlugins_SelectionChangedEvent);
            photo_ShareMenuItem.Click += new EventHandler(shareToolStripMenuItem_Click);
        }

        void pluginsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem menuItem in pluginsToolStripMenuItem.DropDownItems)
            {
                PluginMenuStateQueryEventArgs args = new PluginMenuStateQueryEventArgs();
                ((IPluginMenuInfo)menuItem.Tag).InvokeMenuItemQueryState(args);
                menuItem.Enabled = args.Enabled;
            }
        }

        void pluginMenuItem_Click(object sender, EventArgs e)
        {
            IPluginMenuInfo menuInfo = (IPluginMenuInfo)((ToolStripItem)sender).Tag;
            menuInfo.InvokeMenuItemClick(new PluginMenuClickEventArgs(photoThumbViewer1.SelectedImages));
        }

        void utilityPlugins_SelectionChangedEvent(object sender, SelectedImageInfo e)
        {
            foreach (IUtilityPlugin utilityPlugin in m_utilityPlugins)
            {
                utilityPlugin.ImageSelectionChanged(photoThumbViewer1.SelectedImages, e);
            }
        }
        #endregion
    }
}
