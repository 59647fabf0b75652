/*
 * Wraps an IImageTag so that a tag can be handed to code that works with IImageData, such as a
 * thumbnail view. The wrapper holds no state of its own beyond the tag reference. Id, Thumbnail
 * and both size properties read through to the tag on every access, so later changes to the tag
 * show up without rebuilding the wrapper. Flags such as IsVideo, CanRotate, Encrypted, LinkStatus
 * and VersionsCount return fixed values, so the tag item is never treated as a video or a
 * rotatable, encrypted, broken-link or versioned image.
 */
using System;
using System.Drawing;

using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;

namespace MyPhotoIndex
{
    class TagsImageData : IImageData, IDisposable
    {
        /// <summary>
        /// The only data the wrapper reads from; it is set once in the constructor and never
        /// replaced, so one wrapper always stands for one tag.
        /// </summary>
        private IImageTag m_imageTag;

        public void InvokeChangedEvent()
        {
            throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        /// <summary>
        /// The tag is stored as given, with no null check. A null tag is accepted here, but the
        /// first read of Id, Thumbnail, ImageSize or ThumbnailSize then throws a
        /// NullReferenceException.
        /// </summary>
        public TagsImageData(IImageTag imageTag)
        {
            m_imageTag = imageTag;
        }

        #region IImageData Members

        /// <summary>
        /// The getter reads the tag's Id on every call rather than caching it, so the wrapper and
        /// the tag always report the same identifier.
        /// </summary>
        public int Id
        {
            get
            {
                return m_imageTag.Id;
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        /// <summary>
        /// Returns the wrapper itself, not the tag. Callers that lock on SyncLock therefore lock
        /// per wrapper, and two wrappers built around the same tag do not block each other.
        /// </summary>
        public object SyncLock
        {
            get { return this; }
        }

        public string ImportBatchNumber
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public DateTime DateTaken
        {
            get
            {
                // The current clock time is returned on every read, so two reads give different
                // values. Any sort or grouping by date taken places a tag item at the moment it
                // was read.
                return DateTime.Now;
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public DateTime DateDigitized
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public Image Thumbnail
        {
            // The tag's thumbnail image is handed back directly on each read, and it may be null
            // when the tag has none.
            get { return m_imageTag.Thumbnail; }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        /// <summary>
        /// The getter always returns 0 and the setter discards its value. Any reference counting a
        /// caller does through this property has no effect, and the count reads 0 afterwards.
        /// </summary>
        public int ThumbnailReferences
        {
            get { return 0; }
            set
            {
            }
        }

        public string FileName
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public string FileExtention
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public IImageFormatProvider FormatProvider
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        /// <summary>
        /// The size is taken from the tag's thumbnail, not from any full-size image. For example, a
        /// 120x90 thumbnail gives an ImageSize of 120x90.
        /// </summary>
        public Size ImageSize
        {
            get
            {
                // Without this check, a tag with no thumbnail would throw a NullReferenceException
                // on .Size. With it, Size.Empty (0x0) is returned instead. The tag's Thumbnail is
                // read twice, once for the check and once for the size.
                if (m_imageTag.Thumbnail == null)
                {
                    return Size.Empty;
                }
                return m_imageTag.Thumbnail.Size;
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        /// <summary>
        /// The result is the same as ImageSize: the thumbnail's pixel size, or Size.Empty when the
        /// tag has no thumbnail. Callers comparing the two sizes always find them equal.
        /// </summary>
        public Size ThumbnailSize
        {
            get
            {
                if (m_imageTag.Thumbnail == null)
                {
                    return Size.Empty;
                }
                return m_imageTag.Thumbnail.Size;
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        /// <summary>
        /// The status is always Ok, since a tag item has no file on disk whose link could be
        /// missing.
        /// </summary>
        public ImageLinkStatus LinkStatus
        {
            get
            {
                return ImageLinkStatus.Ok;
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public string Comment
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public int[] Tags
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public void AddTags(int[] tagIds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveTag(int tagId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ClearTags()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool TagExists(int tagId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Rating
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        /// <summary>
        /// The value is always false, so code that branches on video items handles a tag as a still
        /// image.
        /// </summary>
        public bool IsVideo
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The value is always false, so callers that check it before calling Rotate will not offer
        /// rotation for a tag item.
        /// </summary>
        public bool CanRotate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The value is always false, so no decryption path is taken for a tag item.
        /// </summary>
        public bool Encrypted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// An empty string is returned, not null, so callers can show or compare it without a null
        /// check.
        /// </summary>
        public string CameraMaker
        {
            get
            {
                return String.Empty;
            }
        }

        public string CameraModel
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public string SoftwareUsed
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public float Aperture
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public string ExposureTime
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public CameraExposureProgram ExposureProgram
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public int IsoSpeed
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public int ExposureCompensation
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public CameraMeteringMode MeteringMode
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public ImageLightSource LightSource
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public CameraFlashStatus FlashStatus
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public float FocalLength
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public int[] Categories
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public void AddCategories(int[] categoryIds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveCategory(int categoryId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ClearCategories()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool CategoryExists(int categoryId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Rotate(RotateFlipType rotationType)
        {
            throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        public void Delete(bool deleteFromDisk, bool sendToRecycleBin)
        {
            throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        public void Update(bool updateExif, bool updateThumbnail)
        {
            throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        public event EventHandler ImageDataChangedEvent;

        /// <summary>
        /// The method returns at once and never calls imageLoadDelegate. A caller that waits for
        /// that callback to deliver an image gets nothing from this wrapper and must use Thumbnail
        /// instead.
        /// </summary>
        public void LoadImage(Size requestedSize, ImageLoadDelegate imageLoadDelegate)
        {
        }

        public Image CreateThumbnail(System.Drawing.Size size)
        {
            throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Nothing is released here. The wrapped tag and its thumbnail are not disposed and remain
        /// owned by whoever created the tag, so disposing the wrapper leaves the tag's image
        /// usable.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        public string FileSignature
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        public DateTime LastModified
        {
            get
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
            set
            {
                throw new NotImplementedException(Resources.Resources.MethodIsNotImplemented);
            }
        }

        #region IImageData Members


        public int VersionParentId
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public DateTime VersionDate
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The getter always returns 0, so a tag item is reported as having no other versions.
        /// </summary>
        public int VersionsCount
        {
            get
            {
                return 0;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string SourceLabel
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
