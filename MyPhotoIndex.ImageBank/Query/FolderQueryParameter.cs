/*
 * Matches an image by the folder part of its file path, compared without case against a stored
 * folder. It is one condition for Storage.Filter or a saved query.
 */
using System;
using System.IO;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank.Query
{
    /// <summary>
    /// Images whose file is right in the given folder (not in its subfolders).
    /// </summary>
    public class FolderQueryParameter : QueryParameter
    {
        private string m_folder;

        /// <summary>
        /// XmlSerializer needs this constructor. Folder must be set before IsMatch is called.
        /// </summary>
        public FolderQueryParameter()
        {
        }

        public FolderQueryParameter(string folder)
        {
            m_folder = folder;
        }

        public string Folder
        {
            get { return m_folder; }
            set { m_folder = value; }
        }

        public override bool IsMatch(IImageData imageData)
        {
            string folder = Path.GetDirectoryName(imageData.FileName);
            // Path.GetDirectoryName returns the folder without a trailing separator, so one is
            // trimmed from the stored folder. A Folder of C:\Photos\ matches C:\Photos\a.jpg but
            // not C:\Photos\Trip\b.jpg.
            return string.Compare(folder, m_folder.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
