using System;
using System.Collections.ObjectModel;
using Interfaces = MyPhotoIndex.Interfaces;
using System.Drawing.Printing;
using MyPhotoIndex.Plugins.Printing.Resources;

namespace MyPhotoIndex.Plugins
{
    /// <summary>
    /// Eight photos on a portrait page in a two-by-four grid.
    /// </summary>
    class PrintPlugin8OnPage : PrintPluginBase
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
            // Two columns by four rows gives eight cells, each fitted to an eighth of the
            // printable area.
            return new Printing.ImagePrinting(imageDataLaist, 2, 4, false);
        }

        #endregion

        #region Object Members

        public override string ToString()
        {
            // This string is the plugin Name shown to the user.
            return MyPhotoIndex.Plugins.Printing.Resources.Resources.ImagesPerPage_8;
        }

        #endregion
    }
}
