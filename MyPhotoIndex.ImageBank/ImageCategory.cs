using System;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// A category of the ImageCategories table: its Id is its bit in an image's categories, and
    /// ColorIndex picks the colour it is drawn in.
    /// </summary>
    public class ImageCategory : IImageCategory
    {
        private int m_id;
        private string m_description;
        private int m_colorIndex;

        public ImageCategory(int id, string description, int colorIndex)
        {
            m_id = id;
            m_description = description;
            m_colorIndex = colorIndex;
        }

        public int Id
        {
            get { return m_id; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public int ColorIndex
        {
            get { return m_colorIndex; }
        }
    }
}
