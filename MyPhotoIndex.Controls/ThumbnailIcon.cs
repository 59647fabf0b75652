/*
 * Names each area of a thumbnail that a mouse position can hit; Invalid means none.
 */
namespace MyPhotoIndex.Controls
{
    public enum ThumbnailIcon
    {
        Invalid = 0, Tag, Info, Rating, Play, Stop, CheckBox, Categories, DateText
    }
}
