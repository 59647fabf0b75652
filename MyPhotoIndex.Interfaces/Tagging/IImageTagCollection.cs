/*
 * Tag tree contract: a Tags list, lookup by tag id, creating a named tag under a parent, and
 * saving or removing a tag.
 */
using System.Collections.Generic;

namespace MyPhotoIndex.Interfaces.Tagging
{
    public interface IImageTagCollection
    {
        List<IImageTag> Tags { get; }
        IImageTag GetTag(int tagId);
        IImageTag Create(IImageTag parent, string name);
        void SaveTag(IImageTag tag);
        void RemoveTag(IImageTag tag);
    }
}
