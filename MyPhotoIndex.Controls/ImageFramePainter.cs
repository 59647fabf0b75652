/*
 * Draws a two-pixel frame: a white outline on the given rectangle, then a blue-grey one a pixel
 * inside it, with one static pen shared by every call; the class has only static members.
 */
using System.Drawing;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Controls {
    internal class ImageFramePainter {

        private  ImageFramePainter() {
        }
        internal static void DrawBoxFrame(ImageInstance image, Rectangle frameRect, Graphics graphics) {
            graphics.DrawRectangle(Pens.White, frameRect);
            graphics.DrawRectangle(m_borderPen, Rectangle.Inflate(frameRect, -1, -1));
        }
          
        private  static Pen m_borderPen = new Pen(Color.FromArgb(108, 131, 158));
    }
}
