extern alias OleDbStandIn;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using OleDbStandIn::System.Data.OleDb;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank.Query;
using MyPhotoIndex.ImageCache;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// The catalogue's images in memory (Singleton&lt;Storage&gt;). UnFiltered holds every image by
    /// Id; the collection itself (Count, enumeration) is the images the last Filter let through,
    /// newest first unless Sort orders them otherwise. Thumbnails live in the image cache, one
    /// file per index under ApplicationFolders.CachePath named by the index id.
    /// </summary>
    public class Storage : IImageCollection
    {
        #region Private Members

        private Dictionary<int, IImageData> m_unFiltered = new Dictionary<int, IImageData>();
        private List<IImageData> m_images = new List<IImageData>();
        private List<IImageData> m_filtered = new List<IImageData>();
        private ImageCacheInstance m_imageCache;
        private object m_imageCacheLock = new object();
        private ImageChangeNotificationHandler m_imageChangeNotificationHandler;
        private bool m_shuttingDown;
        private Comparison<IImageData> m_sortComparison;

        #endregion

        public event EventHandler<EventArgs> ImageCollectionLoadedEvent;
        public event EventHandler<ImageCollectionProgressEventArgs> ImageCollectionProgressEvent;

        #region Public Methods

        /// <summary>
        /// Every image of the catalogue by Id. Lock it while walking it from another thread.
        /// </summary>
        public Dictionary<int, IImageData> UnFiltered
        {
            get { return m_unFiltered; }
        }

        /// <summary>
        /// Set once Dispose has begun, so that background scans stop.
        /// </summary>
        public bool ShuttingDown
        {
            get { return m_shuttingDown; }
        }

        /// <summary>
        /// Reads every image of the connected catalogue (DataAccessProvider.Instance), raising the
        /// progress event for each, shows them all, starts following their files on disk and then
        /// raises ImageCollectionLoadedEvent.
        /// </summary>
        public void LoadImageList()
        {
            m_shuttingDown = false;
            MSAccessDataProvider dataAccessProvider = DataAccessProvider.Instance;
            int listSize = dataAccessProvider.GetImageListSize();
            List<IImageData> images = new List<IImageData>(listSize);
            Dictionary<int, IImageData> unFiltered = new Dictionary<int, IImageData>();

            using (OleDbDataReader reader = dataAccessProvider.GetPhotoIndexData())
            {
                while (reader.Read())
                {
                    ImageData imageData = new ImageData(reader);
                    images.Add(imageData);
                    unFiltered.Add(imageData.Id, imageData);
                    InvokeProgressEvent(listSize, images.Count);
                }
            }

            foreach (IImageData imageData in images)
            {
                IImageData parent;
                if (imageData.VersionParentId > 0 && unFiltered.TryGetValue(imageData.VersionParentId, out parent))
                {
                    parent.VersionsCount++;
                }
            }

            lock (m_imageCacheLock)
            {
                // Another catalogue has its own cache file.
                if (m_imageCache != null && m_imageCache.Path != ImageCachePath)
                {
                    CloseImageCache();
                }
            }

            lock (m_unFiltered)
            {
                m_unFiltered.Clear();
                foreach (IImageData imageData in images)
                {
                    m_unFiltered.Add(imageData.Id, imageData);
                }
                if (m_sortComparison != null)
                {
                    images.Sort(m_sortComparison);
                }
                m_images = images;
                m_filtered = images;
            }

            if (m_imageChangeNotificationHandler == null)
            {
                m_imageChangeNotificationHandler = new ImageChangeNotificationHandler();
                m_imageChangeNotificationHandler.Init();
            }
            else
            {
                foreach (IImageData imageData in images)
                {
                    m_imageChangeNotificationHandler.WatchImage(imageData);
                }
                m_imageChangeNotificationHandler.UpdateStorageImageFilesStatus();
            }

            InvokeImageCollectionLoadedEvent();
        }

        /// <summary>
        /// Shows only the images that meet every parameter (all of them for none), then raises
        /// ImageCollectionLoadedEvent.
        /// </summary>
        public void Filter(QueryParameter[] queryParameters)
        {
            List<IImageData> filtered = new List<IImageData>();
            lock (m_unFiltered)
            {
                foreach (IImageData imageData in m_images)
                {
                    bool match = true;
                    if (queryParameters != null)
                    {
                        foreach (QueryParameter queryParameter in queryParameters)
                        {
                            if (!queryParameter.IsMatch(imageData))
                            {
                                match = false;
                                break;
                            }
                        }
                    }

                    if (match)
                    {
                        filtered.Add(imageData);
                    }
                }
                m_filtered = filtered;
            }

            InvokeImageCollectionLoadedEvent();
        }

        /// <summary>
        /// Puts the images in the order of the comparison, now and after each LoadImageList, then
        /// raises ImageCollectionLoadedEvent.
        /// </summary>
        public void Sort(Comparison<IImageData> comparison)
        {
            lock (m_unFiltered)
            {
                m_sortComparison = comparison;
                m_images.Sort(comparison);
                if (m_filtered != m_images)
                {
                    m_filtered.Sort(comparison);
                }
            }

            InvokeImageCollectionLoadedEvent();
        }

        /// <summary>
        /// The image catalogued with this file (the case of the path is ignored), or null.
        /// </summary>
        public IImageData FindByPath(string path)
        {
            lock (m_unFiltered)
            {
                foreach (IImageData imageData in m_images)
                {
                    if (string.Compare(imageData.FileName, path, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return imageData;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True when the catalogue's image cache file has an older layout than ImageCacheInstance
        /// reads.
        /// </summary>
        public bool ImageCacheNeedUpgrade()
        {
            lock (m_imageCacheLock)
            {
                CloseImageCache();
                string path = ImageCachePath;
                return File.Exists(path) && ImageCacheInstance.GetCahceMaxSize(path) != ImageCacheInstance.DEFAULT_MAX_IMAGES;
            }
        }

        /// <summary>
        /// Rewrites the image cache file in the current layout, raising the progress event per
        /// image.
        /// </summary>
        public void UpgradeImageCache()
        {
            lock (m_imageCacheLock)
            {
                CloseImageCache();
                ImageCacheInstance.UpgradeCacheFile(ImageCachePath, new ImageCacheInstance.ProgressDelegate(ImageCacheUpgradeProgress), null);
            }
        }

        #endregion

        #region Internal Members

        /// <summary>
        /// The catalogue's image cache, opened (or made) on first use.
        /// </summary>
        internal ImageCacheInstance ImageCache
        {
            get
            {
                lock (m_imageCacheLock)
                {
                    if (m_imageCache == null)
                    {
                        Directory.CreateDirectory(ApplicationFolders.CachePath);
                        m_imageCache = new ImageCacheInstance(ImageCachePath);
                    }
                    return m_imageCache;
                }
            }
        }

        #endregion

        #region private methods

        private static string ImageCachePath
        {
            get { return Path.ChangeExtension(Path.Combine(ApplicationFolders.CachePath, DataAccessProvider.Instance.GetDbIndexId()), "icf"); }
        }

        private void CloseImageCache()
        {
            if (m_imageCache != null)
            {
                m_imageCache.Dispose();
                m_imageCache = null;
            }
        }

        private void ImageCacheUpgradeProgress(int maximum, int value, object tag)
        {
            InvokeProgressEvent(maximum, value);
        }

        private void InvokeProgressEvent(int maximum, int value)
        {
            EventHandler<ImageCollectionProgressEventArgs> handler = ImageCollectionProgressEvent;
            if (handler != null)
            {
                handler(this, new ImageCollectionProgressEventArgs(maximum, value));
            }
        }

        private void InvokeImageCollectionLoadedEvent()
        {
            EventHandler<EventArgs> handler = ImageCollectionLoadedEvent;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IImageCollection Members

        /// <summary>
        /// By image Id; null for an Id the catalogue lacks.
        /// </summary>
        public IImageData this[int imageId]
        {
            get
            {
                IImageData imageData = null;
                lock (m_unFiltered)
                {
                    m_unFiltered.TryGetValue(imageId, out imageData);
                }
                return imageData;
            }
        }

        public int Count
        {
            get { return m_filtered.Count; }
        }

        public void Remove(int imageId)
        {
            Remove(imageId, false);
        }

        /// <summary>
        /// Takes the image out of the catalogue, and its file into the recycle bin when
        /// deleteFromMedia is set.
        /// </summary>
        public void Remove(int imageId, bool deleteFromMedia)
        {
            IImageData imageData = this[imageId];
            if (imageData == null)
            {
                return;
            }

            imageData.Delete(deleteFromMedia, true);
            lock (m_unFiltered)
            {
                m_unFiltered.Remove(imageId);
                m_images.Remove(imageData);
                if (m_filtered != m_images)
                {
                    m_filtered.Remove(imageData);
                }
            }
        }

        public IEnumerator<IImageData> GetEnumerator()
        {
            lock (m_unFiltered)
            {
                return new List<IImageData>(m_filtered).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            m_shuttingDown = true;
            if (m_imageChangeNotificationHandler != null)
            {
                m_imageChangeNotificationHandler.Dispose();
                m_imageChangeNotificationHandler = null;
            }
            lock (m_imageCacheLock)
            {
                CloseImageCache();
            }
        }

        #endregion
    }
}
