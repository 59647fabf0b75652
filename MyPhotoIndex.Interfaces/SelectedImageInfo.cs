using System;

namespace MyPhotoIndex.Interfaces
{
    /// <summary>
    /// Event data of a thumbnail viewer's selection change; the viewer itself holds the selection.
    /// </summary>
    public class SelectedImageInfo : EventArgs
    {
    }
}
