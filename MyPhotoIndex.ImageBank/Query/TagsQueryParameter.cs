/*
 * Asks the image with TagExists for each Id in Tags and stops at the first one it lacks.
 */
using System;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank.Query
{
    /// <summary>
    /// Images that carry every one of the given tags.
    /// </summary>
    public class TagsQueryParameter : QueryParameter
    {
        /// <summary>
        /// Empty by default, so a parameter with no tags matches every image.
        /// </summary>
        private int[] m_tags = new int[0];

        public TagsQueryParameter()
        {
        }

        public TagsQueryParameter(int[] tagIds)
        {
            m_tags = tagIds;
        }

        public int[] Tags
        {
            get { return m_tags; }
            set { m_tags = value; }
        }

        public override bool IsMatch(IImageData imageData)
        {
            foreach (int tagId in m_tags)
            {
                // For Tags {3, 7} on an image carrying only 3: tag 3 passes, tag 7 fails, and the
                // result is false.
                if (!imageData.TagExists(tagId))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
