using System;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank.Query
{
    /// <summary>
    /// Images that carry no tag.
    /// </summary>
    public class UnTaggedQueryParameter : QueryParameter
    {
        public override bool IsMatch(IImageData imageData)
        {
            return imageData.Tags.Length == 0;
        }
    }
}
