using System;
using System.Collections.ObjectModel;
using Interfaces = MyPhotoIndex.Interfaces;
using System.Drawing.Printing;
using MyPhotoIndex.Plugins.Printing.Resources;

namespace MyPhotoIndex.Plugins
{
    /// <summary>
    /// Two photos on one page, each sized as a fixed 6 by 4 print rather than fitted to the page.
    /// </summary>
    class PrintPlugin2_6by4 : PrintPluginBase
    {
        #region IPlugin Members

        /// <summary>
        /// Called when the plugin is being loaded
        /// </summary>
        /// <param name="applicationContext">The application context</param>
        /// <returns>Returns false if the plugin should be disabled</returns>
        public override bool Load(Interfaces.IApplicationContext applicationContext)
        {
            // Stored for later use by the host before the plugin reports itself enabled.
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
            // One column by two rows, portrait page. The Size is in inches: PrintPage multiplies
            // it by the printer DPI, so 6 at 600 DPI gives 3600 pixels.
            return new Printing.ImagePrinting(imageDataLaist, 1, 2, false, new System.Drawing.Size(6, 4));
        }

        #endregion

        #region Object Members

        public override string ToString()
        {
            // This string is the plugin Name shown to the user.
            return MyPhotoIndex.Plugins.Printing.Resources.Resources.ImagesPerPage_2_4by6;
        }

        #endregion
    }
}
