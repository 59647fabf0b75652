/*
 * Ties an on-screen image to its IImageData: the constructor raises the data's ThumbnailReferences
 * count and listens for its changes, and Dispose undoes both once. Changes to the data are passed
 * on as ImageDataChangedEvent, carrying the data's Id. Setting ImageDrawingRect raises its own
 * event, while the frame rectangle and the size are plain values.
 */
using System;
using System.Drawing;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// An image on screen: its data, the rectangle of its frame and the rectangle the picture is
    /// drawn in. It counts itself among the users of the data's thumbnail while it lives.
    /// </summary>
    [Serializable()]
    public class ImageInstance : IImageInstance
    {
        private IImageData m_imageData;
        private Image m_image;
        private Rectangle m_imageDrawingRect;
        private Rectangle m_frameDrawingRect;
        private Size m_imageSize;
        private bool m_disposed;

        public event EventHandler<ImageDataChangedArgs> ImageDataChangedEvent;
        public event EventHandler<EventArgs> ImageDrawingRectCahngedEvent;
        public event EventHandler<EventArgs> DisposingEvent;

        public ImageInstance(IImageData imageData, Rectangle imageRect, Rectangle frameRect)
        {
            m_imageData = imageData;
            m_imageDrawingRect = imageRect;
            m_frameDrawingRect = frameRect;
            // Each live instance adds one to the data's ThumbnailReferences, and Dispose takes it
            // off again.
            m_imageData.ThumbnailReferences++;
            m_imageData.ImageDataChangedEvent += new EventHandler(ImageData_ImageDataChangedEvent);
        }

        void ImageData_ImageDataChangedEvent(object sender, EventArgs e)
        {
            if (ImageDataChangedEvent != null)
            {
                ImageDataChangedEvent(this, new ImageDataChangedArgs(m_imageData.Id));
            }
        }

        /// <summary>
        /// The image set here, or else the data's thumbnail.
        /// </summary>
        public Image Image
        {
            // Setting null goes back to showing the data's thumbnail.
            get { return (m_image != null) ? m_image : m_imageData.Thumbnail; }
            set { m_image = value; }
        }

        public IImageData ImageData
        {
            get { return m_imageData; }
        }

        public bool Disposed
        {
            get { return m_disposed; }
            // Dispose checks this flag, so an instance marked as disposed here returns from
            // Dispose without releasing its reference or its handler.
            set { m_disposed = value; }
        }

        public Rectangle FrameDrawingRect
        {
            get { return m_frameDrawingRect; }
            set { m_frameDrawingRect = value; }
        }

        public Rectangle ImageDrawingRect
        {
            get { return m_imageDrawingRect; }
            set
            {
                m_imageDrawingRect = value;
                if (ImageDrawingRectCahngedEvent != null)
                {
                    ImageDrawingRectCahngedEvent(this, EventArgs.Empty);
                }
            }
        }

        public Size ImageSize
        {
            get { return m_imageSize; }
            set { m_imageSize = value; }
        }

        public void Dispose()
        {
            if (m_disposed)
            {
                return;
            }

            if (DisposingEvent != null)
            {
                // Raised before the handler and the reference are released, while the instance is
                // still linked to its data.
                DisposingEvent(this, EventArgs.Empty);
            }

            // A new delegate for the same method and target removes the one added in the
            // constructor.
            m_imageData.ImageDataChangedEvent -= new EventHandler(ImageData_ImageDataChangedEvent);
            m_imageData.ThumbnailReferences--;
            // Set last, so a second call to Dispose does nothing.
            m_disposed = true;
        }
    }
}
