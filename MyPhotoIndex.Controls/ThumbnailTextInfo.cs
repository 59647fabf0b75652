namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Chooses the text under the icons. DateTaken (0) is the default value. Top and None show no
    /// text.
    /// </summary>
    public enum ThumbnailTextInfo
    {
        DateTaken = 0, DateDigitized, FileName, Top, None
    }
}
