/*
 * Reveals newImage in newBounds from the top down, one horizontal strip of step pixels at a time,
 * after filling the part of drawingBounds outside newBounds dark gray. Each pass copies source
 * rows height to height+step into rectangle r, moved to the same offset. Source and target rows
 * therefore line up one to one, with no scaling.
 */
namespace MyPhotoIndex.Plugins.SlideShowEffects
{
    using MyPhotoIndex.Interfaces.Plugins;
    using MyPhotoIndex.Interfaces;
    using System.Drawing;
    using System.Drawing.Imaging;

    public class WipeDownEffect : ISlideShowEffectPlugin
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
            // Strip thickness in pixels; each strip is one DrawImage call.
            int step = 5;
            Rectangle r = new Rectangle(
                newBounds.X,
                newBounds.Y,
                newBounds.Width,
                step);

            using (Region region = new Region(drawingBounds))
            {
                // The fill skips newBounds, so the old content there stays visible until the
                // strips cover it.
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
                int height = 0;
                // With a Height of 12 and a step of 5, strips start at rows 0, 5 and 10. The last
                // strip reaches row 14, past newBounds, and is bounded only by the drawingBounds
                // clip.
                while (height < newBounds.Height)
                {
                    r.Y = newBounds.Y + height;

                    graphics.DrawImage(
                        newImage,
                        r,
                        0,
                        height,
                        newBounds.Width,
                        step,
                        GraphicsUnit.Pixel);
                    height += step;
                }
            }
        }

        public string Description
        {
            get { return "Wipe down effect"; }
        }

        public bool Load(IApplicationContext applicationContext)
        {
            return true;
        }

        public string Name
        {
            get { return "Wipe down effect"; }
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
