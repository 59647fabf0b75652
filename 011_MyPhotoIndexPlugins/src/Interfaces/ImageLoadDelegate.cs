using MyPhotoIndex.Plugins.Interfaces;
using System.Drawing;

namespace MyPhotoIndex.Plugins.Interfaces
{
    /// <summary>
    /// Callback that hands back an image loaded for the given record.
    /// </summary>
    public delegate void ImageLoadDelegate(IImageData imageData, Image image);
}
