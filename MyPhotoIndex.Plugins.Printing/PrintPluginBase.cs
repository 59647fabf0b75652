using System;
using System.Drawing.Printing;
using System.Collections.ObjectModel;
using Interfaces = MyPhotoIndex.Interfaces;

namespace MyPhotoIndex.Plugins
{
    /// <summary>
    /// Base for the print plugins. The plugin name comes from ToString, so each layout overrides
    /// ToString to return its resource string.
    /// </summary>
    public class PrintPluginBase : Interfaces.Plugins.IPrintPlugin
    {
        private bool m_landscape;

        /// <summary>
        /// The application context
        /// </summary>
        protected Interfaces.IApplicationContext m_applicationContext;

        #region IPlugin Members

        /// <summary>
        /// Called when the plugin is being loaded
        /// </summary>
        /// <param name="applicationContext">The application context</param>
        /// <returns>Returns false if the plugin should be disabled</returns>
        public virtual bool Load(Interfaces.IApplicationContext applicationContext)
        {
            // The context is stored before returning, so derived classes can rely on
            // m_applicationContext even when loading reports the plugin disabled.
            m_applicationContext = applicationContext;
            // Returning false disables a plugin that does not override Load, so only subclasses
            // that return true are offered.
            return false;
        }

        /// <summary>
        /// The name of the plugin
        /// </summary>
        public string Name
        {
            // Derived plugins return a localized layout label from ToString, so the name follows
            // the UI culture of the resource lookup.
            get { return this.ToString(); }
        }

        /// <summary>
        /// Called when the plugin is unloaded
        /// </summary>
        public void Unload()
        {
        }

        #endregion

        #region IPrintPlugin Members

        /// <summary>
        /// Gets a value indicating if the printouts should be done in landscape
        /// </summary>
        public virtual bool PrintLandscape { get { return m_landscape; } set { m_landscape = value; } }

        /// <summary>
        /// Gets the print document
        /// </summary>
        /// <param name="imageDataLaist">The images to include in the document</param>
        /// <returns></returns>
        public virtual PrintDocument GetPrintDocument(ReadOnlyCollection<Interfaces.Imaging.IImageData> imageDataLaist)
        {
            // A derived plugin must override this to supply its own page layout.
            throw new NotSupportedException();
        }

        public string Description
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion
    }
}
