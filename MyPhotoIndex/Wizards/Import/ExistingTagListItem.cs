using System;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Wizards.Import
{
    /// <summary>
    /// A tag in the import wizard's tag list, indented by its level in the tag tree.
    /// </summary>
    public class ExistingTagListItem
    {
        private IImageTag m_tag;
        private int m_level;

        public ExistingTagListItem(IImageTag tag, int level)
        {
            m_tag = tag;
            m_level = level;
        }

        public IImageTag Tag
        {
            get { return m_tag; }
        }

        public override string ToString()
        {
            return new string(' ', m_level * 4) + m_tag.Name;
        }
    }
}
