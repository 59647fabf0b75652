using System.IO;

namespace MyPhotoIndex.Interfaces.FileSearch
{
    /// <summary>
    /// A condition a found file must meet to be kept by a file search.
    /// </summary>
    public interface IFileSearchFilter
    {
        bool IsMatch(FileInfo fileInfo);
    }
}
