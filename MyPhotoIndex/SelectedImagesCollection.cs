using System;
using System.Collections.Generic;

using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex
{
    /// <summary>
    /// Some images of another collection, in the order given: what the selected images tray
    /// shows.
    /// </summary>
    internal class SelectedImagesCollection : IImageCollection
    {
        private IImageCollection m_source;
        private List<IImageData> m_images = new List<IImageData>();

        public event EventHandler<EventArgs> ImageCollectionLoadedEvent;

        /// <summary>
        /// Images of no other collection, such as the tags of the tags palette.
        /// </summary>
        public SelectedImagesCollection(IEnumerable<IImageData> images)
        {
            m_images.AddRange(images);
        }

        public SelectedImagesCollection(IImageCollection source, IEnumerable<int> imageIds)
        {
            m_source = source;
            foreach (int imageId in imageIds)
            {
                IImageData imageData = source[imageId];
                if (imageData != null)
                {
                    m_images.Add(imageData);
                }
            }
        }

        #region IImageCollection Members
        public IImageData this[int imageId]
        {
            get { return m_images.Find(delegate(IImageData imageData) { return imageData.Id == imageId; }); }
        }

        public int Count
        {
            get { return m_images.Count; }
        }

        public void Remove(int imageId)
        {
            m_images.RemoveAll(delegate(IImageData imageData) { return imageData.Id == imageId; });
        }

        /// <summary>
        /// Deleting from the media goes through the collection the images came from.
        /// </summary>
        public void Remove(int imageId, bool deleteFromMedia)
        {
            Remove(imageId);
            if (deleteFromMedia == true)
            {
                m_source.Remove(imageId, true);
            }
        }

        public IEnumerator<IImageData> GetEnumerator()
        {
            return m_images.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_images.GetEnumerator();
        }

        public void Dispose()
        {
        }
        #endregion
    }
}
