using System;
using System.Collections.ObjectModel;
using Interfaces = MyPhotoIndex.Interfaces;
using System.Drawing.Printing;
using MyPhotoIndex.Plugins.Printing.Resources;

namespace MyPhotoIndex.Plugins
{
    /// <summary>
    /// Two photos stacked in one column on a portrait page, each fitted to half the page height.
    /// </summary>
    class PrintPlugin2OnPage : PrintPluginBase
    {
        #region IPlugin Members

        /// <summary>
        /// Called when the plugin is being loaded
        /// </summary>
        /// <param name="applicationContext">The application context</param>
        /// <returns>Returns false if the plugin should be disabled</returns>
        public override bool Load(Interfaces.IApplicationContext applicationContext)
        {
            // Stored before returning, so later calls can use the context.
            m_applicationContext = applicationContext;
            // Returning true keeps this layout available to the user.
            return true;
        }

        #endregion

        #region IPrintPlugin Members

        /// <summary>
        /// Gets the print document
        /// </summary>
        /// <param name="imageDataLaist">The images to include in the document</param>
        /// <returns></returns>
        public override PrintDocument GetPrintDocument(ReadOnlyCollection<Interfaces.Imaging.IImageData> imageDataLaist)
        {
            // One column by two rows, portrait. With no fixed size, each cell is computed from the
            // printable area.
            return new Printing.ImagePrinting(imageDataLaist, 1, 2, false);
        }

        #endregion

        #region Object Members

        public override string ToString()
        {
            // This string is the plugin Name shown to the user.
            return MyPhotoIndex.Plugins.Printing.Resources.Resources.ImagesPerPage_2;
        }

        #endregion
    }
}
