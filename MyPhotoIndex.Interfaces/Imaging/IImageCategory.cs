using System.Collections.Generic;

namespace MyPhotoIndex.Interfaces.Imaging
{
    /// <summary>
    /// A category an image can be put in, drawn in the colour that ColorIndex picks.
    /// </summary>
    public interface IImageCategory
    {
        string Description { get; set; }
        int ColorIndex { get; }
    }

    /// <summary>
    /// The catalogue's categories.
    /// </summary>
    public interface IImageCategoryCollection : IEnumerable<IImageCategory>
    {
    }
}
