using System;

namespace MyPhotoIndex.Importer
{
    /// <summary>
    /// A file an import could not add to the catalogue, with the reason.
    /// </summary>
    public class ImageImportException : Exception
    {
        private string m_fileName;

        public ImageImportException(string fileName, Exception innerException)
            : base(fileName + ": " + innerException.Message, innerException)
        {
            m_fileName = fileName;
        }

        public string FileName
        {
            get { return m_fileName; }
        }
    }
}
