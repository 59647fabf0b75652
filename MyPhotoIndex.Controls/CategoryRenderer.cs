/*
 * Draws an image's categories into a rectangle as coloured vertical stripes. Render fills the
 * rectangle white, draws one stripe for each category that has a colour in CategoryColors, then
 * outlines it. Each step is virtual, so a subclass can replace any one of them while the order
 * stays.
 */
using System.Collections.Generic;
using System.Drawing;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Controls {
    public class CategoryRenderer {
        private Dictionary<int, Color> m_categoryColors = new Dictionary<int, Color>();

        /// <summary>
        /// The colour each category is drawn in, by category Id.
        /// </summary>
        public Dictionary<int, Color> CategoryColors {
            get { return m_categoryColors; }
        }

        /// <summary>
        /// The frame is drawn last, so it lies over the stripes' outer edges.
        /// </summary>
        public virtual void Render(Graphics graphics, Rectangle drawingRect, IImageData imageData) {
            DrawBackGround(graphics, drawingRect);
            DrawCategories(graphics, drawingRect, imageData);
            DrawFrame(graphics, drawingRect);
        }

        protected virtual void DrawBackGround(Graphics graphics, Rectangle drawingRect) {
            graphics.FillRectangle(Brushes.White, drawingRect);
        }

        /// <summary>
        /// The image's categories side by side, each a stripe of its colour.
        /// </summary>
        protected virtual void DrawCategories(Graphics graphics, Rectangle drawingRect, IImageData imageData) {
            List<Color> colors = new List<Color>();
            // Categories without an entry in CategoryColors are skipped; if none has one, only the
            // white background and the frame show.
            foreach (int categoryId in imageData.Categories) {
                Color color;
                if (m_categoryColors.TryGetValue(categoryId, out color)) {
                    colors.Add(color);
                }
            }
            for (int i = 0; i < colors.Count; i++) {
                // Edges come from integer division of the full width, so the stripes meet without
                // gaps and the last one ends at the right edge. For example, 100 pixels and 3
                // colours give edges at 0, 33, 66 and 100, so the widths are 33, 33 and 34.
                int left = drawingRect.X + drawingRect.Width * i / colors.Count;
                int right = drawingRect.X + drawingRect.Width * (i + 1) / colors.Count;
                using (Brush brush = new SolidBrush(colors[i])) {
                    graphics.FillRectangle(brush, left, drawingRect.Y, right - left, drawingRect.Height);
                }
            }
        }

        protected virtual void DrawFrame(Graphics graphics, Rectangle drawingRect) {
            using (Pen frmPen = new Pen(Color.FromArgb(187, 194, 204))) {
                graphics.DrawRectangle(frmPen, drawingRect);
            }
        }
    }
}
