/*
 * Reveals newImage in newBounds from the right edge leftward, one vertical strip step pixels wide
 * at a time, after filling the part of drawingBounds outside newBounds dark gray. Each strip takes
 * source columns width to width+step over the full image height. It draws that strip into r at the
 * same x offset, stretched to newBounds.Height.
 */
namespace MyPhotoIndex.Plugins.SlideShowEffects
{
    using MyPhotoIndex.Interfaces.Plugins;
    using MyPhotoIndex.Interfaces;
    using System.Drawing;
    using System.Drawing.Imaging;

    public class WipeLeftEffect : ISlideShowEffectPlugin
    {
        #region IPlugin Members

        public Image Icon
        {
            get { return null; }
        }

        #endregion

        #region ISlideShowEffectPlugin Members

        public void Transform(
            Graphics graphics,
            Rectangle drawingBounds,
            Image oldImage,
            Image newImage,
            Rectangle oldBounds,
            Rectangle newBounds)
        {
            // Strip width in pixels; each strip is one DrawImage call.
            int step = 5;
            Rectangle r = new Rectangle(
                newBounds.X,
                newBounds.Y,
                step,
                newBounds.Height);

            using (Region region = new Region(drawingBounds))
            {
                // Only the margins are grayed; the area under newBounds keeps its old content
                // until the strips cover it.
                region.Exclude(newBounds);
                graphics.Clip = region;

                using (Brush brush = new SolidBrush(Color.FromArgb(64, 64, 64)))
                {
                    graphics.FillRectangle(brush, drawingBounds);
                }
            }

            using (Region region = new Region(drawingBounds))
            {
                graphics.Clip = region;
                int width = newBounds.Width;
                do
                {
                    // With a Width of 12 and a step of 5, width goes 7, 2, then 0 after clamping,
                    // so the last strip overlaps the one before it. A zero Width still draws one
                    // strip at 0, because the do loop tests its condition after drawing.
                    width = width - step;
                    if (width < 0)
                    {
                        width = 0;
                    }

                    r.X = newBounds.X + width;

                    graphics.DrawImage(
                        newImage,
                        r,
                        width,
                        0,
                        step,
                        newImage.Height,
                        GraphicsUnit.Pixel);
                }
                while (width != 0);
            }
        }

        public string Description
        {
            get { return "Wipe left effect"; }
        }

        public bool Load(IApplicationContext applicationContext)
        {
            return true;
        }

        public string Name
        {
            get { return "Wipe left effect"; }
        }

        public void Unload()
        {
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}
