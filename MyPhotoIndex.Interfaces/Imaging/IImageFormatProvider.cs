using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MyPhotoIndex.Interfaces.Imaging
{
    /// <summary>
    /// Camera metering modes; the members after Unknown number on from 1 in order.
    /// </summary>
    public enum CameraMeteringMode
    {
        Unknown = 0,
        Average,
        CenterWeightedAverage,
        Spot,
        MultipleSpot,
        Pattern,
        Partial,
        Other
    }

    /// <summary>
    /// Where a member has an explicit value, the members after it count up from that value: Cloudy
    /// is 10, StandardLightB is 18 and IsoStudioTungsten is 24. Values this enum leaves out, such
    /// as 5 to 8, have no named member.
    /// </summary>
    public enum ImageLightSource
    {
        Unknown = 0,
        Daylight,
        Fluorescent,
        Tungsten,
        Flash,
        /// <summary>
        /// Explicit value resumes numbering here; inserting a member above would shift the ones
        /// before it, not these.
        /// </summary>
        FineWeather = 9,
        Cloudy,
        Shade,
        DaylightFluorescent,
        DayWhiteFluorescent,
        CoolWhiteFluorescent,
        WhiteFluorescent,
        /// <summary>
        /// Restarts at 17, so StandardLightC is 19, D55 is 20 and D50 is 23.
        /// </summary>
        StandardLightA = 17,
        StandardLightB,
        StandardLightC,
        D55,
        D65,
        D75,
        D50,
        IsoStudioTungsten,
        /// <summary>
        /// Fixed at 255 so that it stays apart from the numbered run above it.
        /// </summary>
        Other = 255,
    }

    /// <summary>
    /// Members after NotDefined number from 1 in order, so LandscapeMode is 8; reordering them
    /// changes the stored values.
    /// </summary>
    public enum CameraExposureProgram
    {
        NotDefined = 0,
        Manual,
        NormalProgram,
        AperturePriority,
        ShutterPriority,
        CreativeProgram,
        ActionProgram,
        PortraitMode,
        LandscapeMode,
    }

    // Summary:
    //     Specifies the flash status of the camera when the image was taken.
    public enum CameraFlashStatus
    {
        //
        // Summary:
        //     The camera did not fire the flash.
        NoFlash = 0,
        //
        // Summary:
        //     The camera fired the flash.
        Fired = 1,
        // The camera set the flash but the return was not detected.
        FiredReturnNotDetected = 5,
        //
        // Summary:
        //     The camera fired the flash and return was detected.
        FiredReturnDetected = 7,
        //
        // Summary:
        //     The camera set the flash but did not fire it.
        OnDidNotFire = 8,
        //
        // Summary:
        //     The camera fired the flash in squared mode.
        On = 9,
        //
        // Summary:
        //     The camera fired the flash in squared mode but the return was not detected.
        OnReturnNotDetected = 13,
        //
        // Summary:
        //     The camera fired the flash in squared mode and return was detected.
        OnReturnDetected = 15,
        /// <summary>
        /// The values work as bit flags. Off is 16, so it combines with the others: 16 plus 4 gives
        /// OffDidNotFireReturnNotDetected, 20, and 16 plus 64 gives OffRedeyeReduction, 80. Values
        /// with no named member still fit in the enum type.
        /// </summary>
        Off = 16,
        //
        // Summary:
        //     The camera turned off the flash and the function is not present.
        OffDidNotFireReturnNotDetected = 20,
        //
        // Summary:
        //     The camera set the automatic mode but did not fire it.
        AutoDidNotFire = 24,
        //
        // Summary:
        //     The camera set the automatic mode and fired it.
        AutoFired = 25,
        //
        // Summary:
        //     The camera set the automatic mode and fired it but the return was not detected.
        AutoFiredReturnNotDetected = 29,
        //
        // Summary:
        //     The camera set the automatic mode and fired it and return was detected.
        AutoFiredReturnDetected = 31,
        //
        // Summary:
        //     The camera does not have flash function.
        NoFlashFunction = 32,
        //
        // Summary:
        //     The camera turned off the flash and the function is not present.
        OffNoFlashFunction = 48,
        //
        // Summary:
        //     The camera fired the flash in redeye reduction mode.
        FiredRedeyeReduction = 65,
        //
        // Summary:
        //     The camera fired the flash in redeye reduction mode but the return was not
        //     detected.
        FiredRedeyeReductionReturnNotDetected = 69,
        //
        // Summary:
        //     The camera fired the flash in redeye reduction mode and return was detected.
        FiredRedeyeReductionReturnDetected = 71,
        //
        // Summary:
        //     The camera fired the flash in redeye reduction mode.
        OnRedeyeReduction = 73,
        //
        // Summary:
        //     The camera fired the flash in redeye reduction mode but the return was not
        //     detected.
        OnRedeyeReductionReturnNotDetected = 77,
        //
        // Summary:
        //     The camera fired the flash in redeye reduction mode and return was detected.
        OnRedeyeReductionReturnDetected = 79,
        //
        // Summary:
        //     The camera fired the flash in redeye reduction mode.
        OffRedeyeReduction = 80,
        //
        // Summary:
        //     The camera set the automatic mode but did not fire it.in redeye reduction
        //     mode.
        AutoDidNotFireRedeyeReduction = 88,
        // The camera set the automatic mode and fired it in redeye reduction mode.
        AutoFiredRedeyeReduction = 89,
        //
        // Summary:
        //     The camera set the automatic mode and fired it in redeye reduction mode but
        //     the return was not detected.
        AutoFiredRedeyeReductionReturnNotDetected = 93,
        //
        // Summary:
        //     The camera set the automatic mode and fired it in redeye reduction mode and
        //     return was detected.
        AutoFiredRedeyeReductionReturnDetected = 95,
    }


}

namespace MyPhotoIndex.Interfaces.ImageFormatProviders
{
    using System;
    using MyPhotoIndex.Interfaces.Imaging;

    #region  Image/Video Interfaces
    // Definition of a class containing information about a specific format

    public interface IImageFormatProvider
    {
        /// <summary>
        /// The file extension that this provider handles.
        /// </summary>
        string Extention { get; }
        bool IsVideo { get;}
        /// <summary>
        /// Marks whether files in this format may be cached.
        /// </summary>
        bool IsCachable { get;}
        IImageData GetImageMetaData(string fileName);
        void SetImageMetaData(IImageData imageData, string fileName);
        Image GetThumbnail(string fileName);
        Image LoadImage(IImageData imageData);
        Image LoadImage(IImageData imageData, Size requestedSize);
        bool CanRotate { get;} 
        /// <summary>
        /// Rotates the file on disk and returns the new thumbnail and the size after rotation,
        /// whose width and height can swap.
        /// </summary>
        void Rotate(string fileName, RotateFlipType rotationType, out Image thumbnail, out Size newImageSize);
        /// <summary>
        /// Marks whether the SaveImage methods can be used for this format.
        /// </summary>
        bool CanSave { get;}
        void SaveImage(Image image, IImageData imageData, string fileName);
        void SaveImage(Image image, IImageData imageData, Stream stream);
        bool Exists(string fileName);
        DateTime GetImageMediaLastUpdated(string fileName);
    }

    // Definition of a class containing information about a specific format
    public interface IVideoFormatProvider
    {
        /// <summary>
        /// Creates a player inside the parent window at the given position.
        /// </summary>
        IVideoPlayer CreateVideoPlayer(string fileName, IWin32Window parent, Rectangle position);
    }
    #endregion
}
