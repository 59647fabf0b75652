namespace MyPhotoIndex.Interfaces.Imaging
{
    /// <summary>
    /// Video player status.
    /// </summary>
    public enum VideoPlayerStatus
    {
        /// <summary>
        /// Explicit values keep each status tied to a fixed integer.
        /// </summary>
        Stopped = 0,
        Palying = 1,
        Paused = 2
    }
}
