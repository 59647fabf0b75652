/*
 * Extends the base database provider with access to image records. It gives a forward-only OleDb
 * reader over the photo index, updates addressed by image id and ImageDataSourceColumnId, removal
 * by image id, and reading and writing of a database version number.
 */
extern alias OleDbStandIn;
using OleDbStandIn::System.Data.OleDb;

namespace MyPhotoIndex.Plugins.DataProviders
{
    /// <summary>
    /// Names the image record fields that UpdateImageData can target; member order sets each value,
    /// so Id is 0, ImportBatch is 1 and SourceLabel is 32.
    /// </summary>
    public enum ImageDataSourceColumnId
    {
        Id,
        ImportBatch,
        FullPath,
        FileCreationDate,
        ImageDescription,
        CameraMaker,
        CameraModel,
        XResolution,
        YResolution,
        ResolutionUnit,
        SoftwareUsed,
        LastUpdated,
        ExposureTime,
        Aperture,
        MaxAperture,
        ExposureProgram,
        IsoSpeed,
        DateTaken,
        DateDigitized,
        BrightnessLevel,
        ExposureCompensation,
        MeteringMode,
        LightSource,
        FlashStatus,
        FocalLength,
        Width,
        Height,
        ImageTags,
        Rating,
        Categories,
        ParentId,
        VersionDate,
        SourceLabel
    }

    public interface IImagesDataAccessProvider : IDataAccessProvider
    {
        OleDbDataReader GetPhotoIndexData();
        void UpdateImageData(int imageId, ImageDataSourceColumnId dataColumn, object  data);
        void UpdateImageData(int imageId, ImageDataSourceColumnId[] dataColumns, object[] data);
        void RemoveImage(int imageId);
        int GetDbVersionNumber();
        void SetDbVersionNumber(int version);
        
    }

}
