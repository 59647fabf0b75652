/*
 * Fades a new slide into place by drawing newImage into newBounds repeatedly with rising alpha,
 * after painting the part of drawingBounds outside newBounds dark gray. Transform first clips to
 * drawingBounds minus newBounds for the fill, then widens the clip to all of drawingBounds for the
 * fade passes. oldImage and oldBounds are not read. The other members return fixed names, a null
 * icon, and true from Load.
 */
namespace MyPhotoIndex.Plugins.SlideShowEffects
{
    using MyPhotoIndex.Interfaces.Plugins;
    using MyPhotoIndex.Interfaces;
    using System.Drawing;
    using System.Drawing.Imaging;

    public class FadeInEffect : ISlideShowEffectPlugin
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
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            //try to optimize for speedup.

            System.Drawing.Imaging.ImageAttributes ImageAttributes = new System.Drawing.Imaging.ImageAttributes();
            // A new ColorMatrix starts as identity, so changing only Matrix33 scales each pixel's
            // alpha and leaves the colours as they are.
            System.Drawing.Imaging.ColorMatrix ColorMatrix = new System.Drawing.Imaging.ColorMatrix();

            using (Region region = new Region(drawingBounds))
            {
                // Excluding newBounds keeps the gray fill off the area the image will cover, so
                // whatever was drawn there stays visible until the fade covers it.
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

                //alpha goes from 0.1 towards 1 at 0.1 increments.
                for (float alpha = 0.1F; alpha < 1.0F; alpha += 0.1F)
                {

                    // Each pass composites over the one before, so opacity builds up: the 0.1 pass
                    // is followed by 0.2 and so on, and the loop ends once alpha reaches 1.0.
                    ColorMatrix.Matrix33 = alpha;

                    ImageAttributes.SetColorMatrix(ColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                    graphics.DrawImage(
                          newImage,
                          newBounds,
                          0, 0,
                          newImage.Width, newImage.Height,
                          GraphicsUnit.Pixel,
                          ImageAttributes
                         );
                }
            }
            ImageAttributes.Dispose();
        }

        public string Description
        {
            get { return "Fade in effect"; }
        }

        public bool Load(IApplicationContext applicationContext)
        {
            return true;
        }

        public string Name
        {
            get { return "Fade in effect"; }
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
