/*
 * Reveals newImage in newBounds from the bottom edge upward, one horizontal strip step pixels tall
 * at a time, after filling the part of drawingBounds outside newBounds dark gray. Each strip takes
 * source rows height to height+step, newBounds.Width pixels wide. It draws that strip into r at
 * the same y offset, without scaling.
 */
namespace MyPhotoIndex.Plugins.SlideShowEffects
{
    using MyPhotoIndex.Interfaces.Plugins;
    using MyPhotoIndex.Interfaces;
    using System.Drawing;
    using System.Drawing.Imaging;

    public class WipeUpEffect : ISlideShowEffectPlugin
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
            // Strip height in pixels; each strip is one DrawImage call.
            int step = 5;
            Rectangle r = new Rectangle(
                newBounds.X,
                newBounds.Y,
                newBounds.Width,
                step);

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
                int height = newBounds.Height;
                do
                {
                    // With a Height of 12 and a step of 5, height goes 7, 2, then 0 after
                    // clamping, so the top strip overlaps the one below it. A zero Height still
                    // draws one strip, because the do loop tests its condition after drawing.
                    height = height - step;
                    if (height < 0)
                    {
                        height = 0;
                    }

                    r.Y = newBounds.Y + height;

                    graphics.DrawImage(
                        newImage,
                        r,
                        0,
                        height,
                        newBounds.Width,
                        step,
                        GraphicsUnit.Pixel);
                }
                while (height != 0);
            }
        }

        public string Description
        {
            get { return "Wipe up effect"; }
        }

        public bool Load(IApplicationContext applicationContext)
        {
            return true;
        }

        public string Name
        {
            get { return "Wipe up effect"; }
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
