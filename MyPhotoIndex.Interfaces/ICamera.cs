namespace MyPhotoIndex.Interfaces
{
    /// <summary>
    /// A camera connected to the computer, as the camera import sees it: the images in its
    /// memory by name, which it can copy to a file and delete.
    /// </summary>
    public interface ICamera
    {
        string Name { get; }
        string[] Images { get; }
        void Transfer(string image, string fileName);
        void Delete(string image);
    }
}
