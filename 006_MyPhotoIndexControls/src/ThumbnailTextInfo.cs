namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Chooses the text under the icons. DateTaken (0) is the default value.
    /// </summary>
    public enum ThumbnailTextInfo
    {
        DateTaken = 0, DateDigitized, FileName
    }
}
