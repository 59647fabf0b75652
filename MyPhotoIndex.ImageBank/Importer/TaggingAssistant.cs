using System;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Importer
{
    /// <summary>
    /// The catalogue's root tag of a name (any case), made when there is none yet.
    /// </summary>
    public class TaggingAssistant
    {
        private IImageTag m_tag;

        public TaggingAssistant(string tagName)
        {
            ImageTagCollection tags = Singleton<ImageTagCollection>.Instance;
            foreach (IImageTag tag in tags.Tags)
            {
                if (string.Compare(tag.Name, tagName, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    m_tag = tag;
                    return;
                }
            }
            m_tag = tags.Create(null, tagName);
        }

        public IImageTag Tag
        {
            get { return m_tag; }
        }
    }
}
