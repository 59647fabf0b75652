/*
 * Callback that receives a loaded Image together with the IImageData it belongs to.
 */
using System.Drawing;

namespace MyPhotoIndex.Interfaces.Imaging
{
    public delegate void ImageLoadDelegate(IImageData imageData, Image image);
}
