/*
 * Reveals newImage in newBounds from the left edge rightward, one vertical strip step pixels wide
 * at a time, after filling the part of drawingBounds outside newBounds dark gray. Each pass copies
 * source columns width to width+step over the full image height. It draws them into r at the same
 * x offset, stretched to newBounds.Height.
 */
namespace MyPhotoIndex.Plugins.SlideShowEffects
{
    using MyPhotoIndex.Interfaces.Plugins;
    using MyPhotoIndex.Interfaces;
    using System.Drawing;
    using System.Drawing.Imaging;

    public class WipeRightEffect : ISlideShowEffectPlugin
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
                // The fill skips newBounds, leaving the old content there until the strips reach
                // it.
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
                int width = 0;
                // With a Width of 12 and a step of 5, strips start at columns 0, 5 and 10. The
                // last strip reaches column 14, beyond newBounds, and is bounded only by the
                // drawingBounds clip. A zero Width draws nothing.
                while (width < newBounds.Width)
                {
                    r.X = newBounds.X + width;

                    graphics.DrawImage(
                        newImage,
                        r,
                        width,
                        0,
                        step,
                        newImage.Height,
                        GraphicsUnit.Pixel);
                    width += step;
                }
            }
        }

        public string Description
        {
            get { return "Wipe right effect"; }
        }

        public bool Load(IApplicationContext applicationContext)
        {
            return true;
        }

        public string Name
        {
            get { return "Wipe right effect"; }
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
