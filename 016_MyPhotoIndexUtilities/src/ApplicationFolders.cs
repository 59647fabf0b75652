using System;
using System.IO;

namespace MyPhotoIndex.Utilities
{
    /// <summary>
    /// The folders where the program keeps its own files.
    /// </summary>
    public static class ApplicationFolders
    {
        private const string APPLICATIONFOLDERNAME = "MyPhotoIndex";

        /// <summary>
        /// The user's folder for the program's settings files; made on first use.
        /// </summary>
        public static string DefaultConfigurationPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APPLICATIONFOLDERNAME);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The folder of the image caches (thumbnails), one file per index named by its index id.
        /// </summary>
        public static string CachePath
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), APPLICATIONFOLDERNAME), "Cache"); }
        }
    }
}
