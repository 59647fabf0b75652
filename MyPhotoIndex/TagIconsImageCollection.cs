using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using MyPhotoIndex.Interfaces.Imaging;
using System.Drawing;
using MyPhotoIndex.Properties;
using MyPhotoIndex.BusinessLogic;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Resources;
using MyPhotoIndex.Settings;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex
{
    /// <summary>
    /// Read-only collection of the thirty built-in tag icons; Add, Remove and Clear throw
    /// NotImplementedException, so callers must not try to change it.
    /// </summary>
    internal class TagIconsImageCollection : IImageCollection
	{
        private readonly int m_iconsCount = 30;
        private List<TagIconsImageData> m_images = new List<TagIconsImageData>();

        public TagIconsImageCollection()
        {
            for (int i = 0; i < m_iconsCount; i++)
            {
                // Each icon is looked up by the resource name "icon_" plus its index, so the list
                // position equals the icon id: index 7 holds "icon_7".
                m_images.Add(new TagIconsImageData(i, (Image)Icons.ResourceManager.GetObject(String.Format("icon_{0}", i))));
            }
        }

        #region IImageCollection Members

        /// <summary>
        /// Index operator
        /// </summary>
        /// <returns></returns>
        public IImageData this[int imageId]
        {
            // Ids outside 0 to 29 throw ArgumentOutOfRangeException from the list.
            get { return m_images[imageId] ; }
        }



        /// <summary>
        /// The count of images in the collection
        /// </summary>
        public int Count
        {
            // Returns the fixed count rather than the list size; the two match only because the
            // constructor adds exactly m_iconsCount entries.
            get { return m_iconsCount; }
        }
        /// <summary>
        /// Add a new image to the collection
        /// </summary>
        /// <param name="tagId"></param>
        public void Add(int tagId)
        {
            throw new System.NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        /// <summary>
        /// Remove an image from the collection
        /// </summary>
        /// <param name="tagId"></param>
        public void Remove(int tagId)
        {
            throw new System.NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        /// <summary>
        /// Remove an image from the collection
        /// </summary>
        /// <param name="imageId"></param>
        /// <param name="deleteFromMedia"></param>
        public void Remove(int imageId, bool deleteFromMedia)
        {
            throw new System.NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        /// <summary>
        /// Clear the collection of its images
        /// </summary>
        internal void Clear()
        {
            throw new System.NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        /// <summary>
        /// Convert collection to array
        /// </summary>
        /// <returns></returns>
        public IImageData[] ToArray()
        {
            return m_images.ToArray();
        }

        /// <summary>
        /// GetEnumerator function
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IImageData> GetEnumerator()
        {
            // Walks the indexer with the fixed count, so enumeration yields the same thirty icons
            // in id order as ToArray.
            for (int i = 0; i < m_iconsCount; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Raised when the image collection has been loaded
        /// </summary>
        public event EventHandler<EventArgs> ImageCollectionLoadedEvent;
        
        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic enumerator forwards to the generic one so both give the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        

        /// <summary>
        /// Nothing is released here, including the icon images taken from resources.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
