/*
 * Each word is tried against three texts in turn with the same substring test: the file name, the
 * comment, then tag names fetched by Id from the shared ImageTagCollection. The first word found
 * in none of them rejects the image.
 */
using System;
using System.IO;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.ImageBank.Query
{
    /// <summary>
    /// Images that hold every one of the words (the case is ignored) in the name of one of their
    /// tags, in their comment or in their file name.
    /// </summary>
    public class SearchQueryParameter : QueryParameter
    {
        /// <summary>
        /// Starts empty, so a parameter with no words matches every image.
        /// </summary>
        private string[] m_words = new string[0];

        public SearchQueryParameter()
        {
        }

        public SearchQueryParameter(string[] words)
        {
            m_words = words;
        }

        public string[] Words
        {
            get { return m_words; }
            set { m_words = value; }
        }

        public override bool IsMatch(IImageData imageData)
        {
            foreach (string word in m_words)
            {
                // Only the file's own name is searched, not its folder. The word trip matches
                // C:\x\Trip1.jpg but not C:\Trip\a.jpg.
                if (!Holds(Path.GetFileName(imageData.FileName), word) &&
                    !Holds(imageData.Comment, word) &&
                    !TagHolds(imageData, word))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool TagHolds(IImageData imageData, string word)
        {
            foreach (int tagId in imageData.Tags)
            {
                // A null from GetTag is skipped rather than failing the search.
                IImageTag tag = Singleton<ImageTagCollection>.Instance.GetTag(tagId);
                if (tag != null && Holds(tag.Name, word))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool Holds(string text, string word)
        {
            // A null text never matches. This is a substring test, so cat matches Concatenate.
            return text != null && text.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
