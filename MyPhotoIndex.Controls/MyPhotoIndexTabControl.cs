/*
 * Owner-drawn tab control whose paint overrides both end in a single white clear of the drawing
 * surface.
 */
#region

using System.Windows.Forms;

#endregion

namespace MyPhotoIndex.Controls
{
    public class MyPhotoIndexTabControl : TabControl
    {
        public MyPhotoIndexTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Skipping base.OnPaint means handlers attached to the Paint event are not raised from
            // here.
            OnPaintBackground(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            pevent.Graphics.Clear(System.Drawing.Color.White);
        }
    }
}
