using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace MyPhotoIndex.Utilities
{
    /// <summary>
    /// Image sizing and drawing helpers.
    /// </summary>
    public static class ImageAlgo
    {
        private const int ms_rotateAnimationSteps = 8;

        /// <summary>
        /// The largest size with the image's proportions that fits in the box.
        /// </summary>
        public static Size GetImageProportionalSize(SizeF imageSize, SizeF boxSize)
        {
            if (imageSize.Width <= 0 || imageSize.Height <= 0)
            {
                return Size.Empty;
            }

            float ratio = Math.Min(boxSize.Width / imageSize.Width, boxSize.Height / imageSize.Height);
            return new Size((int)(imageSize.Width * ratio), (int)(imageSize.Height * ratio));
        }

        /// <summary>
        /// An image at least as wide as it is high.
        /// </summary>
        public static bool IsLandscapeImage(Size imageSize)
        {
            return imageSize.Width >= imageSize.Height;
        }

        /// <summary>
        /// Draws the image turning from fromAngle to toAngle while its rectangle moves from one
        /// rectangle to the other, clearing each frame with backColor.
        /// </summary>
        public static void RotateImageAnimation(Graphics graphics, Image image, Rectangle from, Rectangle to, int fromAngle, int toAngle, Color backColor)
        {
            if (image == null)
            {
                return;
            }

            Rectangle lastRect = Rectangle.Empty;
            using (Brush brush = new SolidBrush(backColor))
            {
                for (int step = 1; step <= ms_rotateAnimationSteps; step++)
                {
                    float part = (float)step / ms_rotateAnimationSteps;
                    RectangleF rect = new RectangleF(from.X + (to.X - from.X) * part, from.Y + (to.Y - from.Y) * part,
                        from.Width + (to.Width - from.Width) * part, from.Height + (to.Height - from.Height) * part);
                    float angle = fromAngle + (toAngle - fromAngle) * part;

                    // The turning image covers at most the circle around its rectangle.
                    int radius = (int)Math.Ceiling(Math.Sqrt(rect.Width * rect.Width + rect.Height * rect.Height) / 2);
                    Point center = new Point((int)(rect.X + rect.Width / 2), (int)(rect.Y + rect.Height / 2));
                    if (!lastRect.IsEmpty)
                    {
                        graphics.FillRectangle(brush, lastRect);
                    }
                    lastRect = new Rectangle(center.X - radius - 1, center.Y - radius - 1, 2 * radius + 2, 2 * radius + 2);

                    GraphicsState state = graphics.Save();
                    graphics.TranslateTransform(center.X, center.Y);
                    graphics.RotateTransform(angle);
                    graphics.DrawImage(image, -rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height);
                    graphics.Restore(state);

                    Thread.Sleep(20);
                }
            }
        }
    }
}
