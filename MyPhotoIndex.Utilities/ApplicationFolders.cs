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
        private static bool ms_useCentralStorage;
        private static string ms_centralStorageLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), APPLICATIONFOLDERNAME);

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

        /// <summary>
        /// When set, imported files are copied into CentralStorageLocation and catalogued there.
        /// </summary>
        public static bool UseCentralStorage
        {
            get { return ms_useCentralStorage; }
            set { ms_useCentralStorage = value; }
        }

        /// <summary>
        /// The folder imported images are kept in: the central storage, and the folder images
        /// transferred from a camera go to. MyPhotoIndex in the user's pictures folder.
        /// </summary>
        public static string CentralStorageLocation
        {
            get { return ms_centralStorageLocation; }
            set { ms_centralStorageLocation = value; }
        }
    }
}
