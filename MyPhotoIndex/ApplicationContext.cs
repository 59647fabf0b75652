/*
 * Keeps the application-wide settings manager, progress reporter and the image, tag and category
 * collections in one shared object, reached through the Singleton base. Each property is a plain
 * read-write slot with no checks. A value is null until some caller assigns it, so readers depend
 * on setup code filling these slots first.
 */
namespace MyPhotoIndex {
    using MyPhotoIndex.Interfaces;
    using MyPhotoIndex.Interfaces.Imaging;
    using MyPhotoIndex.Interfaces.Tagging;

    public class ApplicationContext : Singleton<ApplicationContext>, IApplicationContext {
        private ISettingsManager m_settingsmanager;
        /// <summary>
        /// Set to null explicitly, unlike the other fields, though every field here starts as null
        /// by default.
        /// </summary>
        private IProcessProgress m_processProgress = null;

        private IImageTagCollection m_tagsCollection;
        private IImageCollection m_imageCollection;
        private IImageCategoryCollection m_imageCategoryCollection;

        public ISettingsManager SettingsManager {
            get { return m_settingsmanager; }
            set { m_settingsmanager = value; }
        }
        public IProcessProgress ProcessProgress {
            get { return m_processProgress; }
            set { m_processProgress = value; }
        }
        public IImageTagCollection ImageTagCollection {
            get { return m_tagsCollection; }
            set { m_tagsCollection = value; }
        }
        public IImageCollection ImageCollection {
            get { return m_imageCollection; }
            set { m_imageCollection = value; }
        }
        public IImageCategoryCollection ImageCategoryCollection {
            get { return m_imageCategoryCollection; }
            set { m_imageCategoryCollection = value; }
        }
    }
}
