using System;
using System.Drawing;

namespace MyPhotoIndex.Importer
{
    /// <summary>
    /// Raised after each file of an import: the file, how many files are done (1 for the first),
    /// its thumbnail (null when it failed). Setting Stop ends the import after this file.
    /// </summary>
    public class ImageDataImporterEventArgs : EventArgs
    {
        private string m_currentFile;
        private int m_fileOffset;
        private Image m_thumbnail;
        private bool m_stop;

        public ImageDataImporterEventArgs(string currentFile, int fileOffset, Image thumbnail)
        {
            m_currentFile = currentFile;
            m_fileOffset = fileOffset;
            m_thumbnail = thumbnail;
        }

        public string CurrentFile
        {
            get { return m_currentFile; }
        }

        public int FileOffset
        {
            get { return m_fileOffset; }
        }

        public Image Thumbnail
        {
            get { return m_thumbnail; }
        }

        public bool Stop
        {
            get { return m_stop; }
            set { m_stop = value; }
        }
    }
}
