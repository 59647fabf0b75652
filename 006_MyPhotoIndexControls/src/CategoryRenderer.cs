using System.Drawing;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Controls {
    public class CategoryRenderer {
        public virtual void Render(Graphics graphics, Rectangle drawingRect, IImageData imageData) {
            // Background goes first so the frame is drawn over the fill; subclasses may override
            // either step.
            DrawBackGround(graphics, drawingRect);
            DrawFrame(graphics, drawingRect);
        }

        protected virtual void DrawBackGround(Graphics graphics, Rectangle drawingRect) {
            graphics.FillRectangle(Brushes.White, drawingRect);
        }

        protected virtual void DrawFrame(Graphics graphics, Rectangle drawingRect) {
            // The pen is created and disposed for each frame.
            using (Pen frmPen = new Pen(Color.FromArgb(187, 194, 204))) {
                graphics.DrawRectangle(frmPen, drawingRect);
            }
        }
    }
}
