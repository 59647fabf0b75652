/*
 * Gives the tests one shared application context. The first call to Load creates it, sets Manager
 * to the program's Plugins folder and passes the context to Manager.LoadPlugins. The context is
 * also its own image collection, a dictionary keyed by image id that tests fill through Images.
 * Its settings, progress and tag collection are null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// Loads the plug-ins of bin/Plugins through Manager once per test run (Manager keeps every
    /// plug-in it loads), with a context whose images the tests set.
    /// </summary>
    internal class TestPlugins : IApplicationContext, IImageCollection
    {
        private static TestPlugins ms_context;
        private Dictionary<int, IImageData> m_images = new Dictionary<int, IImageData>();

        public static TestPlugins Load()
        {
            // Only the first call does the setup, and later calls return the same context, so
            // images one test adds stay there for later tests unless they are removed.
            if (ms_context == null)
            {
                ms_context = new TestPlugins();
                Manager.Init(TestFolders.PluginsFolder);
                Manager.LoadPlugins(ms_context);
            }
            return ms_context;
        }

        public Dictionary<int, IImageData> Images
        {
            get { return m_images; }
        }

        public ISettingsManager SettingsManager { get { return null; } }
        public IProcessProgress ProcessProgress { get { return null; } }
        public IImageTagCollection ImageTagCollection { get { return null; } }
        public IImageCollection ImageCollection { get { return this; } }

        public event EventHandler<EventArgs> ImageCollectionLoadedEvent;
        /// <summary>
        /// An id that no test has added throws KeyNotFoundException.
        /// </summary>
        public IImageData this[int imageId] { get { return m_images[imageId]; } }
        public int Count { get { return m_images.Count; } }
        public void Remove(int imageId) { m_images.Remove(imageId); }
        public void Remove(int imageId, bool deleteFromMedia) { m_images.Remove(imageId); }
        public IEnumerator<IImageData> GetEnumerator() { return m_images.Values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public void Dispose() { }
    }
}
