/*
 * Pairs a file system event with the catalogued image it concerns; both are set once in the
 * constructor and only read afterwards.
 */
using System;
using System.IO;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// A file notification queued for the catalogued image it is about.
    /// </summary>
    public class ImageCahngeNotificationPack
    {
        private FileSystemEventArgs m_event;
        private IImageData m_imageData;

        /// <summary>
        /// Neither argument is checked, so either property returns null when null was passed here.
        /// </summary>
        public ImageCahngeNotificationPack(FileSystemEventArgs e, IImageData imageData)
        {
            m_event = e;
            m_imageData = imageData;
        }

        public FileSystemEventArgs Event
        {
            get { return m_event; }
        }

        public IImageData ImageData
        {
            get { return m_imageData; }
        }
    }
}
