using System.Drawing;

namespace MyPhotoIndex.Interfaces.Plugins
{
    /// <summary>
    /// A slide show transition: Transform draws newImage into newBounds over what oldImage left in
    /// drawingBounds.
    /// </summary>
    public interface ISlideShowEffectPlugin : IPlugin
    {
        Image Icon { get; }
        void Transform(Graphics graphics, Rectangle drawingBounds, Image oldImage, Image newImage, Rectangle oldBounds, Rectangle newBounds);
    }
}
