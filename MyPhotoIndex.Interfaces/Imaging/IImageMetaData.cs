/*
 * Declares a read-write set of photo properties (camera settings, capture dates, pixel size,
 * resolution, an embedded thumbnail and keywords) that callers read and assign through one
 * contract; no behaviour or validation is defined here.
 */
using System;
using System.Collections.Generic;

namespace MyPhotoIndex.Interfaces.Imaging
{
    public interface IImageMetaData
    {
        float Aperture { get; set; }
        float Brightness { get; set; }
        string CameraMaker { get; set; }
        string CameraModel { get; set; }
        DateTime DateDigitized { get; set; }
        /// <summary>
        /// DateTime is a value type, so none of the three date properties can be null.
        /// </summary>
        DateTime DateTaken { get; set; }
        int ExposureCompensation { get; set; }
        CameraExposureProgram ExposureProgram { get; set; }
        string ExposureTime { get; set; }
        CameraFlashStatus FlashStatus { get; set; }
        float FocalLength { get; set; }
        string ImageDescription { get; set; }
        int ImageHeight { get; set; }
        int ImageWidth { get; set; }
        int IsoSpeed { get; set; }
        DateTime LastModifiedDateTime { get; set; }
        ImageLightSource LightSource { get; set; }
        float MaxAperture { get; set; }
        CameraMeteringMode MeteringMode { get; set; }
        ImageResolutionUnit ResolutionUnit { get; set; }
        string SoftwareUsed { get; set; }
        /// <summary>
        /// The thumbnail bytes and the ThumbnailHeight and ThumbnailWidth values are separate
        /// properties, so nothing here keeps them consistent.
        /// </summary>
        byte[] Thumbnail { get; set; }
        int ThumbnailHeight { get; set; }
        int ThumbnailWidth { get; set; }
        int XResolution { get; set; }
        int YResolution { get; set; }
        /// <summary>
        /// The list can be both replaced and changed in place.
        /// </summary>
        List<string> Keywords { get; set; }
    }
}
