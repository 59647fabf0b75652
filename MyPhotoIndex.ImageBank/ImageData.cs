/*
 * Holds one catalogued image in memory. The constructor copies a row of the Images table into
 * fields, setters change only those fields, and Update writes them all back by image Id and then
 * raises ImageDataChangedEvent. Metadata, thumbnails, rotation and loading all go through the
 * format provider, looked up from the file extension on every use, so a FileName change switches
 * providers. Thumbnails are read from and written to the shared image cache under the Id while
 * holding SyncLock; the tag list is guarded by a separate lock on the list itself.
 */
extern alias OleDbStandIn;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using OleDbStandIn::System.Data.OleDb;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Plugins.DataProviders;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// One catalogued image: its row of the Images table, its file through the format provider of
    /// its extension and its thumbnail in the image cache. Tags are kept in the row as tag ids
    /// separated by ',', categories as a bit mask with bit n for category Id n.
    /// </summary>
    public class ImageData : IImageData
    {
        #region Private Members

        /// <summary>
        /// Used both to parse the ImageTags column and to join it in Update, so both directions
        /// agree; tags 3 and 7 are stored as "3,7".
        /// </summary>
        private const char TAGS_SEPARATOR = ',';

        /// <summary>
        /// Guards the thumbnail and rotation; handed out through SyncLock so callers can lock the
        /// same object.
        /// </summary>
        private object m_syncLock = new object();
        private int m_id;
        private string m_importBatchNumber;
        private string m_fileName;
        private string m_comment;
        private string m_cameraMaker;
        private string m_cameraModel;
        private string m_softwareUsed;
        private DateTime m_lastModified;
        private string m_exposureTime;
        private float m_aperture;
        private CameraExposureProgram m_exposureProgram;
        private int m_isoSpeed;
        private DateTime m_dateTaken;
        private DateTime m_dateDigitized;
        private int m_exposureCompensation;
        private CameraMeteringMode m_meteringMode;
        private ImageLightSource m_lightSource;
        private CameraFlashStatus m_flashStatus;
        private float m_focalLength;
        private Size m_imageSize;
        private List<int> m_tags = new List<int>();
        private int m_rating;
        private int m_categories;
        private int m_versionParentId;
        private DateTime m_versionDate;
        private string m_sourceLabel;
        /// <summary>
        /// Not read from the row or written by Update; it is set from outside.
        /// </summary>
        private int m_versionsCount;
        /// <summary>
        /// Not read from the row or written by Update.
        /// </summary>
        private string m_fileSignature;
        private Image m_thumbnail;
        /// <summary>
        /// Size of the thumbnail last obtained or set, which may differ from ImageSize.
        /// </summary>
        private Size m_thumbnailSize;
        /// <summary>
        /// Only stored here; callers read and set it.
        /// </summary>
        private int m_thumbnailReferences;
        /// <summary>
        /// Not a column, so it is neither read from nor written to the database.
        /// </summary>
        private ImageLinkStatus m_linkStatus;

        #endregion

        public event EventHandler ImageDataChangedEvent;

        /// <summary>
        /// Reads the image from the current row of the Images table.
        /// </summary>
        internal ImageData(OleDbDataReader reader)
        {
            // Each column is read by its enum member's name, so the ImageDataSourceColumnId names
            // must match the table's column names.
            m_id = ReadInt(reader, ImageDataSourceColumnId.Id);
            m_importBatchNumber = ReadString(reader, ImageDataSourceColumnId.ImportBatch);
            m_fileName = ReadString(reader, ImageDataSourceColumnId.FullPath);
            m_comment = ReadString(reader, ImageDataSourceColumnId.ImageDescription);
            m_cameraMaker = ReadString(reader, ImageDataSourceColumnId.CameraMaker);
            m_cameraModel = ReadString(reader, ImageDataSourceColumnId.CameraModel);
            m_softwareUsed = ReadString(reader, ImageDataSourceColumnId.SoftwareUsed);
            m_lastModified = ReadDate(reader, ImageDataSourceColumnId.LastUpdated);
            m_exposureTime = ReadString(reader, ImageDataSourceColumnId.ExposureTime);
            m_aperture = ReadFloat(reader, ImageDataSourceColumnId.Aperture);
            m_exposureProgram = (CameraExposureProgram)ReadInt(reader, ImageDataSourceColumnId.ExposureProgram);
            m_isoSpeed = ReadInt(reader, ImageDataSourceColumnId.IsoSpeed);
            m_dateTaken = ReadDate(reader, ImageDataSourceColumnId.DateTaken);
            m_dateDigitized = ReadDate(reader, ImageDataSourceColumnId.DateDigitized);
            m_exposureCompensation = ReadInt(reader, ImageDataSourceColumnId.ExposureCompensation);
            m_meteringMode = (CameraMeteringMode)ReadInt(reader, ImageDataSourceColumnId.MeteringMode);
            m_lightSource = (ImageLightSource)ReadInt(reader, ImageDataSourceColumnId.LightSource);
            m_flashStatus = (CameraFlashStatus)ReadInt(reader, ImageDataSourceColumnId.FlashStatus);
            m_focalLength = ReadFloat(reader, ImageDataSourceColumnId.FocalLength);
            m_imageSize = new Size(ReadInt(reader, ImageDataSourceColumnId.Width), ReadInt(reader, ImageDataSourceColumnId.Height));
            m_rating = ReadInt(reader, ImageDataSourceColumnId.Rating);
            m_categories = ReadInt(reader, ImageDataSourceColumnId.Categories);
            m_versionParentId = ReadInt(reader, ImageDataSourceColumnId.ParentId);
            m_versionDate = ReadDate(reader, ImageDataSourceColumnId.VersionDate);
            m_sourceLabel = ReadString(reader, ImageDataSourceColumnId.SourceLabel);
            // Linked until the file scan finds the file absent.
            m_linkStatus = ImageLinkStatus.Online;

            // Empty entries are dropped, so "3,,7" yields 3 and 7; an entry that is not a number
            // makes Convert.ToInt32 throw FormatException and the constructor fail.
            string tags = ReadString(reader, ImageDataSourceColumnId.ImageTags);
            if (!string.IsNullOrEmpty(tags))
            {
                foreach (string tagId in tags.Split(new char[] { TAGS_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries))
                {
                    m_tags.Add(Convert.ToInt32(tagId));
                }
            }
        }

        #region Row reading

        private static object ReadValue(OleDbDataReader reader, ImageDataSourceColumnId column)
        {
            object value = reader[column.ToString()];
            // DBNull becomes null, so an empty column reads as 0 through Convert.ToInt32 and
            // Convert.ToSingle, and as "" through Convert.ToString.
            return (value == DBNull.Value) ? null : value;
        }

        private static int ReadInt(OleDbDataReader reader, ImageDataSourceColumnId column)
        {
            return Convert.ToInt32(ReadValue(reader, column));
        }

        private static float ReadFloat(OleDbDataReader reader, ImageDataSourceColumnId column)
        {
            return Convert.ToSingle(ReadValue(reader, column));
        }

        private static string ReadString(OleDbDataReader reader, ImageDataSourceColumnId column)
        {
            return Convert.ToString(ReadValue(reader, column));
        }

        private static DateTime ReadDate(OleDbDataReader reader, ImageDataSourceColumnId column)
        {
            object value = ReadValue(reader, column);
            // A null date becomes DateTime.MinValue instead of throwing.
            return (value == null) ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        #endregion

        #region IImageData Members

        public void InvokeChangedEvent()
        {
            // Copied to a local first, so a handler removed on another thread between the check
            // and the call can't leave a null delegate to invoke.
            EventHandler handler = ImageDataChangedEvent;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public object SyncLock
        {
            get { return m_syncLock; }
        }

        public string ImportBatchNumber
        {
            get { return m_importBatchNumber; }
            set { m_importBatchNumber = value; }
        }

        public DateTime DateTaken
        {
            get { return m_dateTaken; }
            set { m_dateTaken = value; }
        }

        public DateTime DateDigitized
        {
            get { return m_dateDigitized; }
            set { m_dateDigitized = value; }
        }

        /// <summary>
        /// Read from the image cache on first use; an image the cache lacks gets its thumbnail
        /// made from the file and cached. Setting it stores the new thumbnail in the cache.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                // Held while building, so two threads asking at once don't both decode or create
                // the thumbnail and cache it twice.
                lock (m_syncLock)
                {
                    if (m_thumbnail == null)
                    {
                        // The cache is keyed by the image Id.
                        byte[] data = Singleton<Storage>.Instance.ImageCache.Find(m_id);
                        if (data != null)
                        {
                            m_thumbnail = ThumbnailUtilities.ThumbnailFromByteArray(data);
                        }
                        else if (FormatProvider != null && FormatProvider.Exists(m_fileName))
                        {
                            SaveThumbnail(FormatProvider.GetThumbnail(m_fileName));
                        }
                        // The size is recorded only when a thumbnail was obtained.
                        if (m_thumbnail != null)
                        {
                            m_thumbnailSize = m_thumbnail.Size;
                        }
                    }
                    return m_thumbnail;
                }
            }
            set
            {
                lock (m_syncLock)
                {
                    // value must not be null, because its Size is read next; the image is also
                    // stored in the cache under the Id.
                    SaveThumbnail(value);
                    m_thumbnailSize = value.Size;
                }
            }
        }

        private void SaveThumbnail(Image thumbnail)
        {
            // Kept in memory and stored as bytes in the cache, so later loads of this image don't
            // need the file.
            m_thumbnail = thumbnail;
            Singleton<Storage>.Instance.ImageCache.Add(m_id, ThumbnailUtilities.ThumbnailToByteArray(thumbnail));
        }

        public int ThumbnailReferences
        {
            get { return m_thumbnailReferences; }
            set { m_thumbnailReferences = value; }
        }

        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        /// <summary>
        /// Without the dot, e.g. "jpg".
        /// </summary>
        public string FileExtention
        {
            // Path.GetExtension gives ".JPG" for "b.JPG", so the result is "JPG" with case kept; a
            // file with no extension gives "".
            get { return Path.GetExtension(m_fileName).TrimStart('.'); }
        }

        /// <summary>
        /// Null for a file no provider reads.
        /// </summary>
        public IImageFormatProvider FormatProvider
        {
            // Looked up on every call rather than stored.
            get { return ImageFormatProviders.Default[FileExtention]; }
        }

        public Size ImageSize
        {
            get { return m_imageSize; }
            set { m_imageSize = value; }
        }

        public Size ThumbnailSize
        {
            get { return m_thumbnailSize; }
            set { m_thumbnailSize = value; }
        }

        public ImageLinkStatus LinkStatus
        {
            get { return m_linkStatus; }
            set { m_linkStatus = value; }
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        public int[] Tags
        {
            get
            {
                // Returns a copy made under the lock, so callers can iterate it while other
                // threads change the tags.
                lock (m_tags)
                {
                    return m_tags.ToArray();
                }
            }
        }

        /// <summary>
        /// Ids already present, or repeated within the array, are added once: existing [3] plus [3,
        /// 5, 5] gives [3, 5].
        /// </summary>
        public void AddTags(int[] tagIds)
        {
            lock (m_tags)
            {
                foreach (int tagId in tagIds)
                {
                    if (!m_tags.Contains(tagId))
                    {
                        m_tags.Add(tagId);
                    }
                }
            }
        }

        public void RemoveTag(int tagId)
        {
            lock (m_tags)
            {
                // An id that is not present is ignored.
                m_tags.Remove(tagId);
            }
        }

        public void ClearTags()
        {
            lock (m_tags)
            {
                m_tags.Clear();
            }
        }

        public bool TagExists(int tagId)
        {
            lock (m_tags)
            {
                return m_tags.Contains(tagId);
            }
        }

        public int[] Categories
        {
            get
            {
                List<int> categories = new List<int>();
                // Tests each of the mask's 32 bits; a mask of 10 (binary 1010) gives [1, 3].
                for (int categoryId = 0; categoryId < 32; categoryId++)
                {
                    if (CategoryExists(categoryId))
                    {
                        categories.Add(categoryId);
                    }
                }
                return categories.ToArray();
            }
        }

        public void AddCategories(int[] categoryIds)
        {
            foreach (int categoryId in categoryIds)
            {
                // Valid ids are 0–31, the range Categories scans; C# takes the shift count modulo
                // 32, so id 33 would set bit 1. Id 31 sets the sign bit, which makes the stored
                // mask negative.
                m_categories |= (1 << categoryId);
            }
        }

        public void RemoveCategory(int categoryId)
        {
            // Clearing a bit that is not set leaves the mask unchanged.
            m_categories &= ~(1 << categoryId);
        }

        public void ClearCategories()
        {
            m_categories = 0;
        }

        public bool CategoryExists(int categoryId)
        {
            return (m_categories & (1 << categoryId)) != 0;
        }

        public DateTime LastModified
        {
            get { return m_lastModified; }
            set { m_lastModified = value; }
        }

        public string FileSignature
        {
            get { return m_fileSignature; }
            set { m_fileSignature = value; }
        }

        public int VersionParentId
        {
            get { return m_versionParentId; }
            set { m_versionParentId = value; }
        }

        public DateTime VersionDate
        {
            get { return m_versionDate; }
            set { m_versionDate = value; }
        }

        /// <summary>
        /// How many images name this one as their version parent; Storage counts them on load.
        /// </summary>
        public int VersionsCount
        {
            get { return m_versionsCount; }
            set { m_versionsCount = value; }
        }

        public string SourceLabel
        {
            get { return m_sourceLabel; }
            set { m_sourceLabel = value; }
        }

        public int Rating
        {
            get { return m_rating; }
            set { m_rating = value; }
        }

        public bool IsVideo
        {
            // False when no provider reads the extension.
            get { return FormatProvider != null && FormatProvider.IsVideo; }
        }

        public bool CanRotate
        {
            get { return FormatProvider != null && FormatProvider.CanRotate; }
        }

        public bool Encrypted
        {
            // The is test yields false for a null provider.
            get { return FormatProvider is IEncryptedFormatProvider; }
        }

        public string CameraMaker
        {
            get { return m_cameraMaker; }
        }

        public string CameraModel
        {
            get { return m_cameraModel; }
        }

        public string SoftwareUsed
        {
            get { return m_softwareUsed; }
        }

        public float Aperture
        {
            get { return m_aperture; }
        }

        public string ExposureTime
        {
            get { return m_exposureTime; }
        }

        public CameraExposureProgram ExposureProgram
        {
            get { return m_exposureProgram; }
        }

        public int IsoSpeed
        {
            get { return m_isoSpeed; }
        }

        public int ExposureCompensation
        {
            get { return m_exposureCompensation; }
        }

        public CameraMeteringMode MeteringMode
        {
            get { return m_meteringMode; }
        }

        public ImageLightSource LightSource
        {
            get { return m_lightSource; }
        }

        public CameraFlashStatus FlashStatus
        {
            get { return m_flashStatus; }
        }

        public float FocalLength
        {
            get { return m_focalLength; }
        }

        /// <summary>
        /// Rotates the file through its format provider, then keeps the new size, thumbnail and
        /// file time in the catalogue.
        /// </summary>
        public void Rotate(RotateFlipType rotationType)
        {
            // Without a provider that can rotate, nothing happens and no row is written.
            if (!CanRotate)
            {
                return;
            }

            lock (m_syncLock)
            {
                Image thumbnail;
                Size newImageSize;
                // The provider rotates the file itself and reports the new thumbnail and size.
                FormatProvider.Rotate(m_fileName, rotationType, out thumbnail, out newImageSize);
                m_imageSize = newImageSize;
                // Goes through the setter so the rotated thumbnail also replaces the cached one;
                // the setter's lock on the same object is re-entered, which Monitor allows.
                Thumbnail = thumbnail;
                // The file time is read back after rotating, so the row records the rotated file's
                // time.
                m_lastModified = FormatProvider.GetImageMediaLastUpdated(m_fileName);
            }
            // Outside the lock; writes the new size and time without re-reading metadata or making
            // another thumbnail.
            Update(false, false);
        }

        /// <summary>
        /// Takes the image out of the catalogue and the image cache, and its file off the disk when
        /// deleteFromDisk is set (into the recycle bin when sendToRecycleBin is set and the system
        /// has one).
        /// </summary>
        public void Delete(bool deleteFromDisk, bool sendToRecycleBin)
        {
            // The row and cache entry go first, so the catalogue entry is already gone if deleting
            // the file then fails.
            DataAccessProvider.Instance.RemoveImage(m_id);
            Singleton<Storage>.Instance.ImageCache.Delete(m_id);

            // The file is touched only when asked and only if it still exists; a missing file is
            // not an error.
            if (deleteFromDisk && File.Exists(m_fileName))
            {
                if (sendToRecycleBin)
                {
                    // OnlyErrorDialogs shows the system's dialog only when the delete fails.
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(m_fileName,
                        Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                        Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                }
                else
                {
                    File.Delete(m_fileName);
                }
            }
        }

        /// <summary>
        /// Writes the image's row. updateExif first reads the camera values, dates and size again
        /// from the file; updateThumbnail makes the thumbnail again from the file.
        /// </summary>
        public void Update(bool updateExif, bool updateThumbnail)
        {
            if (updateExif)
            {
                // Needs a provider for the extension. Only the camera fields, dates and size are
                // replaced; comment, tags, rating, categories and version fields keep their
                // in-memory values.
                IImageData fileData = FormatProvider.GetImageMetaData(m_fileName);
                m_cameraMaker = fileData.CameraMaker;
                m_cameraModel = fileData.CameraModel;
                m_softwareUsed = fileData.SoftwareUsed;
                m_exposureTime = fileData.ExposureTime;
                m_aperture = fileData.Aperture;
                m_exposureProgram = fileData.ExposureProgram;
                m_isoSpeed = fileData.IsoSpeed;
                m_dateTaken = fileData.DateTaken;
                m_dateDigitized = fileData.DateDigitized;
                m_exposureCompensation = fileData.ExposureCompensation;
                m_meteringMode = fileData.MeteringMode;
                m_lightSource = fileData.LightSource;
                m_flashStatus = fileData.FlashStatus;
                m_focalLength = fileData.FocalLength;
                m_imageSize = fileData.ImageSize;
            }

            if (updateThumbnail)
            {
                lock (m_syncLock)
                {
                    // Goes through the setter so the new thumbnail is cached; the nested lock on
                    // the same object is allowed.
                    Thumbnail = FormatProvider.GetThumbnail(m_fileName);
                }
            }

            // Paired with values by position, so adding a column means adding its value at the
            // same index. Id is left out because it selects the row.
            ImageDataSourceColumnId[] columns = new ImageDataSourceColumnId[] {
                ImageDataSourceColumnId.ImportBatch,
                ImageDataSourceColumnId.FullPath,
                ImageDataSourceColumnId.ImageDescription,
                ImageDataSourceColumnId.CameraMaker,
                ImageDataSourceColumnId.CameraModel,
                ImageDataSourceColumnId.SoftwareUsed,
                ImageDataSourceColumnId.LastUpdated,
                ImageDataSourceColumnId.ExposureTime,
                ImageDataSourceColumnId.Aperture,
                ImageDataSourceColumnId.ExposureProgram,
                ImageDataSourceColumnId.IsoSpeed,
                ImageDataSourceColumnId.DateTaken,
                ImageDataSourceColumnId.DateDigitized,
                ImageDataSourceColumnId.ExposureCompensation,
                ImageDataSourceColumnId.MeteringMode,
                ImageDataSourceColumnId.LightSource,
                ImageDataSourceColumnId.FlashStatus,
                ImageDataSourceColumnId.FocalLength,
                ImageDataSourceColumnId.Width,
                ImageDataSourceColumnId.Height,
                ImageDataSourceColumnId.ImageTags,
                ImageDataSourceColumnId.Rating,
                ImageDataSourceColumnId.Categories,
                ImageDataSourceColumnId.ParentId,
                ImageDataSourceColumnId.VersionDate,
                ImageDataSourceColumnId.SourceLabel };

            // Enums are written as ints, and tags are joined from a snapshot: [3, 7] becomes
            // "3,7", and no tags becomes "".
            object[] values = new object[] {
                m_importBatchNumber,
                m_fileName,
                m_comment,
                m_cameraMaker,
                m_cameraModel,
                m_softwareUsed,
                m_lastModified,
                m_exposureTime,
                m_aperture,
                (int)m_exposureProgram,
                m_isoSpeed,
                m_dateTaken,
                m_dateDigitized,
                m_exposureCompensation,
                (int)m_meteringMode,
                (int)m_lightSource,
                (int)m_flashStatus,
                m_focalLength,
                m_imageSize.Width,
                m_imageSize.Height,
                string.Join(TAGS_SEPARATOR.ToString(), Array.ConvertAll<int, string>(Tags, Convert.ToString)),
                m_rating,
                m_categories,
                m_versionParentId,
                m_versionDate,
                m_sourceLabel };

            DataAccessProvider.Instance.UpdateImageData(m_id, columns, values);

            // Raised after the write, so handlers see what was stored.
            InvokeChangedEvent();
        }

        /// <summary>
        /// Loads the picture, fitted to requestedSize, on a pool thread and hands it to
        /// imageLoadDelegate there.
        /// </summary>
        public void LoadImage(Size requestedSize, ImageLoadDelegate imageLoadDelegate)
        {
            // Returns at once; the delegate is called on a pool thread, so callers that touch
            // controls must marshal back to their own thread.
            ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                try
                {
                    // Any failure, including a null provider, is logged, and the delegate is then
                    // not called at all.
                    imageLoadDelegate(this, FormatProvider.LoadImage(this, requestedSize));
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            });
        }

        public Image CreateThumbnail(Size size)
        {
            // Runs on the caller's thread and neither caches the result nor changes Thumbnail.
            return FormatProvider.LoadImage(this, size);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Taken so no getter is halfway through building; the field is cleared, so a later get
            // reloads the thumbnail from the cache.
            lock (m_syncLock)
            {
                if (m_thumbnail != null)
                {
                    m_thumbnail.Dispose();
                    m_thumbnail = null;
                }
            }
        }

        #endregion
    }
}
