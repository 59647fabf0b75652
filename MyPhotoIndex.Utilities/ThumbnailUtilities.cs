using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MyPhotoIndex.Utilities
{
    /// <summary>
    /// Turns stored thumbnail bytes into images and back.
    /// </summary>
    public static class ThumbnailUtilities
    {
        /// <summary>
        /// The image is copied off the stream, so the bytes are not held by it.
        /// </summary>
        public static Image ThumbnailFromByteArray(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// JPEG, or PNG for an image with transparency (tag icons).
        /// </summary>
        public static byte[] ThumbnailToByteArray(Image thumbnail)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                thumbnail.Save(stream, Image.IsAlphaPixelFormat(thumbnail.PixelFormat) ? ImageFormat.Png : ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
