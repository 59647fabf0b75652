/*
 * Disposable, enumerable set of IImageData indexed by image id, with a loaded event and a Remove
 * overload that can also delete from media.
 */
using System;
using System.Collections.Generic;

namespace MyPhotoIndex.Interfaces.Imaging
{
    public interface IImageCollection : IEnumerable<IImageData>, IDisposable
    {
        event EventHandler<EventArgs> ImageCollectionLoadedEvent;

        IImageData this[int imageId] { get; }

        int Count { get; }
        void Remove(int imageId);
        void Remove(int imageId, bool deleteFromMedia);
    }
}
