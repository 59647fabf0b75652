using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Settings
{
    /// <summary>
    /// The program's own settings, kept as XML in the configuration folder that
    /// ApplicationFolders names.
    /// </summary>
    public class ApplicationSettings
    {
        private const string SETTINGSFILENAME = "applicationSettings.config";
        private static ApplicationSettings ms_default;

        private string m_indexDb = string.Empty;
        private string m_lastImportPath = string.Empty;
        private Size m_cachedThumbnailSize = new Size(256, 256);
        private string m_installationId = Guid.NewGuid().ToString();
        private string m_productId = "MyPhotoIndex";
        private int m_mainSplitterDistance = 260;
        private int m_selectedImagesSplitterDistance = 420;
        private List<SavedQuery> m_savedQueries = new List<SavedQuery>();
        private KeyboardMappings m_keyboardMappings = new KeyboardMappings();
        private string m_language = string.Empty;

        /// <summary>
        /// The settings read from the file, or the defaults when there is none.
        /// </summary>
        public static ApplicationSettings Default
        {
            get
            {
                if (ms_default == null)
                {
                    lock (typeof(ApplicationSettings))
                    {
                        if (ms_default == null)
                        {
                            ms_default = Load();
                        }
                    }
                }
                return ms_default;
            }
        }

        public static string SettingsFilePath
        {
            get { return Path.Combine(ApplicationFolders.DefaultConfigurationPath, SETTINGSFILENAME); }
        }

        private static ApplicationSettings Load()
        {
            if (File.Exists(SettingsFilePath) == false)
            {
                return new ApplicationSettings();
            }

            try
            {
                using (StreamReader reader = new StreamReader(SettingsFilePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
                    return (ApplicationSettings)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return new ApplicationSettings();
            }
        }

        public void Save()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(SettingsFilePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Path of the catalogue database
        /// </summary>
        public string IndexDb
        {
            get { return m_indexDb; }
            set { m_indexDb = value; }
        }

        /// <summary>
        /// The folder the last import of files started from
        /// </summary>
        public string LastImportPath
        {
            get { return m_lastImportPath; }
            set { m_lastImportPath = value; }
        }

        /// <summary>
        /// Size of the thumbnails kept in the catalogue
        /// </summary>
        public Size CachedThumbnailSize
        {
            get { return m_cachedThumbnailSize; }
            set { m_cachedThumbnailSize = value; }
        }

        /// <summary>
        /// Identifies this installation to the update service
        /// </summary>
        public string InstallationId
        {
            get { return m_installationId; }
            set { m_installationId = value; }
        }

        /// <summary>
        /// Identifies the product to the update service
        /// </summary>
        public string ProductId
        {
            get { return m_productId; }
            set { m_productId = value; }
        }

        /// <summary>
        /// Width of the filters pane left of the thumbnails
        /// </summary>
        public int MainSplitterDistance
        {
            get { return m_mainSplitterDistance; }
            set { m_mainSplitterDistance = value; }
        }

        /// <summary>
        /// Height of the trees above the selected images tray
        /// </summary>
        public int SelectedImagesSplitterDistance
        {
            get { return m_selectedImagesSplitterDistance; }
            set { m_selectedImagesSplitterDistance = value; }
        }
   
        /// <summary>
        /// Culture name of the language the program shows (en, he); empty for the neutral resources
        /// </summary>
        public string Language
        {
            get { return m_language; }
            set { m_language = value; }
        }

        /// <summary>
        /// The saved queries of catalogues older than version 4, which kept them here
        /// </summary>
        public List<SavedQuery> SavedQueries
        {
            get { return m_savedQueries; }
            set { m_savedQueries = value; }
        }

        /// <summary>
        /// The keyboard shortcuts of the main window
        /// </summary>
        public KeyboardMappings KeyboardMappings
        {
            get { return m_keyboardMappings; }
            set { m_keyboardMappings = value; }
        }
    }
}
