using System;
using System.Xml.Serialization;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank.Query
{
    /// <summary>
    /// One condition of a query on the catalogue; Storage.Filter keeps the images that meet every
    /// parameter it is given. The kinds are listed for the XML of saved queries.
    /// </summary>
    [XmlInclude(typeof(TagsQueryParameter))]
    [XmlInclude(typeof(UnTaggedQueryParameter))]
    [XmlInclude(typeof(DateRangeQueryParameter))]
    [XmlInclude(typeof(ImageBatchQueryParameter))]
    [XmlInclude(typeof(FolderQueryParameter))]
    public abstract class QueryParameter
    {
        public abstract bool IsMatch(IImageData imageData);
    }
}
