/*
 * Defines the per-image record used across the program: id, dates, file and format provider, tags
 * and categories held as int id arrays, version links, rating, and read-only Exif fields.
 * ImageLinkStatus records the state of the link to the file behind a record. Changes are announced
 * through ImageDataChangedEvent, and SyncLock gives callers a shared object to lock on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MyPhotoIndex.Interfaces.ImageFormatProviders;

namespace MyPhotoIndex.Interfaces.Imaging
{
    /// <summary>
    /// Several names share one value: Valid, Ok and Online are all 1, and Invalid, BrokenLink and
    /// Absent are all 2. They compare equal, and a switch can use only one name per value.
    /// </summary>
    public enum ImageLinkStatus
    {
        NotValidated = 0,
        Valid = 1,
        Ok = Valid,
        Online = Valid,
        Invalid = 2,
        BrokenLink = Invalid,
        Absent = Invalid
    }

    public interface IImageData : IDisposable
    {
        event EventHandler ImageDataChangedEvent;
        void InvokeChangedEvent();

        int Id { get; set; }
        object SyncLock { get; }
        string ImportBatchNumber { get; set; }
        DateTime DateTaken { get; set; }
        DateTime DateDigitized { get; set;}
        Image Thumbnail { get; set; }
        int  ThumbnailReferences { get; set; }
        string FileName { get; set; }
        string FileExtention { get; }
        IImageFormatProvider FormatProvider { get;}
        Size ImageSize { get; set; }
        Size ThumbnailSize { get; set; }
        ImageLinkStatus LinkStatus { get; set; }
        string Comment { get; set; }
        /// <summary>
        /// Neither Tags nor Categories has a setter, so their id sets are changed through the
        /// matching Add, Remove and Clear methods.
        /// </summary>
        int[] Tags { get; }
        void AddTags(int[] tagIds);
        void RemoveTag(int tagId);
        void ClearTags();
        bool TagExists(int tagId);
        int[] Categories { get; }
        void AddCategories(int[] categoryIds);
        void RemoveCategory(int categoryId);
        void ClearCategories();
        bool CategoryExists(int categoryId);
        DateTime LastModified { get; set; }
        string FileSignature { get; set; }
        int VersionParentId { get; set; }
        DateTime VersionDate { get; set; }
        int VersionsCount { get; set; }
        string SourceLabel { get; set; }
        int Rating { get; set;}
        bool IsVideo { get; }
        bool CanRotate { get; }
        bool Encrypted { get; }

        // Exif Data
        string CameraMaker { get;}
        string CameraModel { get;}
        string SoftwareUsed { get;}
        float Aperture { get;}
        string ExposureTime { get;}
        /// <summary>
        /// These Exif properties use the enums declared alongside IImageFormatProvider. For
        /// example, FlashStatus 25 is AutoFired.
        /// </summary>
        CameraExposureProgram ExposureProgram { get;}
        int IsoSpeed {get;}
        int ExposureCompensation { get;}
        CameraMeteringMode MeteringMode {get;}
        ImageLightSource LightSource {get;}
        CameraFlashStatus FlashStatus {get;}
        float FocalLength { get;}

        void Rotate(RotateFlipType rotationType);
        void Delete(bool deleteFromDisk, bool sendToRecycleBin);
        void Update(bool updateExif, bool updateThumbnail);
        /// <summary>
        /// Returns nothing. The loaded image is handed back through the ImageLoadDelegate, together
        /// with this IImageData.
        /// </summary>
        void LoadImage(Size requestedSize, ImageLoadDelegate imageLoadDelegate);
        Image CreateThumbnail(Size size);
    }
}
