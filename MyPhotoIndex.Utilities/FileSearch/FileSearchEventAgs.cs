using System;

namespace MyPhotoIndex.Utilities.FileSearch
{
    /// <summary>
    /// Raised by FilesSearch for each file it keeps: the folder it is in and how many files it has
    /// kept so far.
    /// </summary>
    public class FileSearchEventAgs : EventArgs
    {
        private int m_filesFound;
        private string m_currentFolder;

        public FileSearchEventAgs(int filesFound, string currentFolder)
        {
            m_filesFound = filesFound;
            m_currentFolder = currentFolder;
        }

        public int FilesFound
        {
            get { return m_filesFound; }
        }

        public string CurrentFolder
        {
            get { return m_currentFolder; }
        }
    }
}
