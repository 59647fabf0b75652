using System;
using System.Collections.Generic;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Importer
{
    /// <summary>
    /// Raised for each file an import adds; the tags put in ImageTags are given to its image.
    /// </summary>
    public class SetImageTagsEventArgs : EventArgs
    {
        private List<IImageTag> m_imageTags = new List<IImageTag>();

        public List<IImageTag> ImageTags
        {
            get { return m_imageTags; }
        }
    }
}
