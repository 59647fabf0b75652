using System;
using System.Collections.Generic;
using System.Drawing;

namespace MyPhotoIndex.Interfaces.Tagging
{
    /// <summary>
    /// Node in a tag tree; Parent and ChildTags link the levels, and Path is read-only.
    /// </summary>
    public interface IImageTag
    {
        int Offset { get; set;}
        IImageTag Parent { get; set; }
        bool IsRoot { get; set;}
        int Id { get; set;}
        string Name { get; set;}
        /// <summary>
        /// Lets callers check a proposed name before assigning Name.
        /// </summary>
        bool IsNameValid(string value);
		string Description { get; set;}
        Image Thumbnail { get; set; }
        List<IImageTag> ChildTags { get;}
        string Path { get; }
        /// <summary>
        /// Date the tag refers to; a tag tree can order a node's children by it.
        /// </summary>
        DateTime ReferenceDate { get; set; }
    }
}
