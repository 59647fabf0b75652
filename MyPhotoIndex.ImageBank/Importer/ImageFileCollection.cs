using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Plugins.ImageFormatProviders;

namespace MyPhotoIndex.Importer
{
    /// <summary>
    /// Image files not yet in the catalogue, for a thumbnail viewer: the Id of each is its
    /// position in the list it was made from, and its thumbnail is read from the file when first
    /// shown.
    /// </summary>
    public class ImageFileCollection : IImageCollection
    {
        private List<IImageData> m_images = new List<IImageData>();

        public event EventHandler<EventArgs> ImageCollectionLoadedEvent;

        public ImageFileCollection(string[] files)
        {
            foreach (string file in files)
            {
                IImageFormatProvider formatProvider = ImageFormatProviders.Default[Path.GetExtension(file).TrimStart('.')];
                FileImageData imageData = new FileImageData(file, formatProvider);
                imageData.Id = m_images.Count;
                m_images.Add(imageData);
            }
        }

        #region IImageCollection Members

        public IImageData this[int imageId]
        {
            get { return m_images[imageId]; }
        }

        public int Count
        {
            get { return m_images.Count; }
        }

        /// <summary>
        /// Ids are positions, so no image is taken out.
        /// </summary>
        public void Remove(int imageId)
        {
            throw new NotSupportedException();
        }

        public void Remove(int imageId, bool deleteFromMedia)
        {
            throw new NotSupportedException();
        }

        public IEnumerator<IImageData> GetEnumerator()
        {
            return m_images.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            foreach (IImageData imageData in m_images)
            {
                imageData.Dispose();
            }
        }

        #endregion
    }
}
