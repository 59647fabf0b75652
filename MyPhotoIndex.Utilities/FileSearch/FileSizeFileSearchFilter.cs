using System.IO;
using MyPhotoIndex.Interfaces.FileSearch;

namespace MyPhotoIndex.Utilities.FileSearch
{
    /// <summary>
    /// Keeps the files larger than a number of kilobytes.
    /// </summary>
    public class FileSizeFileSearchFilter : IFileSearchFilter
    {
        private int m_minimumSizeKB;

        public FileSizeFileSearchFilter(int minimumSizeKB)
        {
            m_minimumSizeKB = minimumSizeKB;
        }

        public bool IsMatch(FileInfo fileInfo)
        {
            return fileInfo.Length > m_minimumSizeKB * 1024L;
        }
    }
}
