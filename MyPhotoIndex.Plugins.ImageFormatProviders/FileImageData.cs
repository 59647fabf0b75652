/*
 * Holds the values a format provider reads from one image file, so the file can be shown and
 * examined outside the catalogue. The provider given to the constructor fills the size, dates and
 * camera values through the setters, and later serves the thumbnail, the full or scaled picture,
 * rotation and the video and rotate flags on request. The thumbnail is read lazily under SyncLock,
 * and a failed read is remembered so a broken file is tried only once. Tags and categories are
 * kept only in memory lists here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    /// <summary>
    /// The data a format provider reads from an image file (GetImageMetaData). Catalogue work
    /// (Delete, Update) belongs to the catalogue's own image data and is not supported here.
    /// The thumbnail is made from the file on first use when none was set (none for a file that
    /// can't be read).
    /// </summary>
    public class FileImageData : IImageData
    {
        /// <summary>
        /// Exposed through SyncLock so callers can serialize their own work with the lazy thumbnail
        /// load.
        /// </summary>
        private object m_syncLock = new object();
        private IImageFormatProvider m_formatProvider;
        private List<int> m_tags = new List<int>();
        private List<int> m_categories = new List<int>();
        private Image m_thumbnail;
        /// <summary>
        /// Only the getter's catch sets this; once true the getter returns null or the set
        /// thumbnail without touching the file again.
        /// </summary>
        private bool m_thumbnailUnreadable;

        /// <summary>
        /// Thumbnail tests the provider for null; IsVideo, CanRotate, Rotate, LoadImage and
        /// CreateThumbnail use it directly, so they need a provider.
        /// </summary>
        public FileImageData(string fileName, IImageFormatProvider formatProvider)
        {
            FileName = fileName;
            m_formatProvider = formatProvider;
        }

        #region IImageData Members

        public event EventHandler ImageDataChangedEvent;

        /// <summary>
        /// Nothing in this class calls this, so whoever changes the values must call it for
        /// ImageDataChangedEvent listeners to hear of it.
        /// </summary>
        public void InvokeChangedEvent()
        {
            if (ImageDataChangedEvent != null)
            {
                ImageDataChangedEvent(this, EventArgs.Empty);
            }
        }

        public int Id { get; set; }
        public object SyncLock { get { return m_syncLock; } }
        public string ImportBatchNumber { get; set; }
        public DateTime DateTaken { get; set; }
        public DateTime DateDigitized { get; set; }
        public Image Thumbnail
        {
            get
            {
                lock (m_syncLock)
                {
                    // The file is read only when no thumbnail is held yet, a provider exists and
                    // no earlier read failed.
                    if (m_thumbnail == null && m_formatProvider != null && !m_thumbnailUnreadable)
                    {
                        try
                        {
                            m_thumbnail = m_formatProvider.GetThumbnail(FileName);
                        }
                        catch (Exception ex)
                        {
                            // A file that can't be read shows no thumbnail; it is not read again.
                            Logger.Log(ex);
                            m_thumbnailUnreadable = true;
                        }
                    }
                    // Null after a failed read, with no provider, or when the provider itself
                    // returned null.
                    return m_thumbnail;
                }
            }
            set { m_thumbnail = value; }
        }

        public int ThumbnailReferences { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Without the dot, e.g. "jpg".
        /// </summary>
        public string FileExtention
        {
            // Path.GetExtension keeps the dot, e.g. "photo.JPG" gives ".JPG", trimmed here to
            // "JPG" with its case unchanged.
            get { return Path.GetExtension(FileName).TrimStart('.'); }
        }

        public IImageFormatProvider FormatProvider { get { return m_formatProvider; } }
        public Size ImageSize { get; set; }
        public Size ThumbnailSize { get; set; }
        public ImageLinkStatus LinkStatus { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// A copy of the list, so changing the returned array does not change the tags.
        /// </summary>
        public int[] Tags { get { return m_tags.ToArray(); } }

        /// <summary>
        /// AddRange keeps duplicates: adding 5 twice and then RemoveTag(5) removes one, and
        /// TagExists(5) stays true.
        /// </summary>
        public void AddTags(int[] tagIds)
        {
            m_tags.AddRange(tagIds);
        }

        public void RemoveTag(int tagId)
        {
            m_tags.Remove(tagId);
        }

        public void ClearTags()
        {
            m_tags.Clear();
        }

        public bool TagExists(int tagId)
        {
            return m_tags.Contains(tagId);
        }

        /// <summary>
        /// A copy, as with Tags; AddCategories likewise keeps duplicates and RemoveCategory removes
        /// one occurrence.
        /// </summary>
        public int[] Categories { get { return m_categories.ToArray(); } }

        public void AddCategories(int[] categoryIds)
        {
            m_categories.AddRange(categoryIds);
        }

        public void RemoveCategory(int categoryId)
        {
            m_categories.Remove(categoryId);
        }

        public void ClearCategories()
        {
            m_categories.Clear();
        }

        public bool CategoryExists(int categoryId)
        {
            return m_categories.Contains(categoryId);
        }

        public DateTime LastModified { get; set; }
        public string FileSignature { get; set; }
        public int VersionParentId { get; set; }
        public DateTime VersionDate { get; set; }
        public int VersionsCount { get; set; }
        public string SourceLabel { get; set; }
        public int Rating { get; set; }
        public bool IsVideo { get { return m_formatProvider.IsVideo; } }
        public bool CanRotate { get { return m_formatProvider.CanRotate; } }

        /// <summary>
        /// A file System.Drawing reads is never encrypted.
        /// </summary>
        public bool Encrypted { get { return false; } }

        /// <summary>
        /// The internal setters let the format provider's EXIF reader in this assembly fill the
        /// camera values, while other assemblies can only read them.
        /// </summary>
        public string CameraMaker { get; internal set; }
        public string CameraModel { get; internal set; }
        public string SoftwareUsed { get; internal set; }
        public float Aperture { get; internal set; }
        public string ExposureTime { get; internal set; }
        public CameraExposureProgram ExposureProgram { get; internal set; }
        public int IsoSpeed { get; internal set; }
        public int ExposureCompensation { get; internal set; }
        public CameraMeteringMode MeteringMode { get; internal set; }
        public ImageLightSource LightSource { get; internal set; }
        public CameraFlashStatus FlashStatus { get; internal set; }
        public float FocalLength { get; internal set; }

        /// <summary>
        /// Rotates the file and takes its new thumbnail and size.
        /// </summary>
        public void Rotate(RotateFlipType rotationType)
        {
            Image thumbnail;
            Size newImageSize;
            // The provider rewrites the file itself and hands back the rotated picture's thumbnail
            // and size.
            m_formatProvider.Rotate(FileName, rotationType, out thumbnail, out newImageSize);
            // Set through the setter, so the lazy read is not triggered and later reads match the
            // rotated file.
            Thumbnail = thumbnail;
            ImageSize = newImageSize;
        }

        public void Delete(bool deleteFromDisk, bool sendToRecycleBin)
        {
            throw new NotSupportedException();
        }

        public void Update(bool updateExif, bool updateThumbnail)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Synchronous: the delegate runs on the calling thread before this returns, and it may get
        /// null when the provider finds no file.
        /// </summary>
        public void LoadImage(Size requestedSize, ImageLoadDelegate imageLoadDelegate)
        {
            imageLoadDelegate(this, m_formatProvider.LoadImage(this, requestedSize));
        }

        /// <summary>
        /// The picture scaled to fit size, keeping its proportions.
        /// </summary>
        public Image CreateThumbnail(Size size)
        {
            return m_formatProvider.LoadImage(this, size);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only the held thumbnail is freed; images passed to the LoadImage delegate or returned by
        /// CreateThumbnail belong to the caller.
        /// </summary>
        public void Dispose()
        {
            if (m_thumbnail != null)
            {
                m_thumbnail.Dispose();
            }
        }

        #endregion
    }
}
