/*
 * Resolution unit codes with fixed values, from Invalid = 0 to Centimeter = 3.
 */
namespace MyPhotoIndex.Interfaces.Imaging
{
    public enum ImageResolutionUnit
    {
        Invalid = 0,
        Unknown = 1,
        Inch = 2,
        Centimeter = 3,
    }
}
