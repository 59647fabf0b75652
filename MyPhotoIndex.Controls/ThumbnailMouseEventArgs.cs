/*
 * Carries a mouse action on a thumbnail: the image id, the button, the modifier keys, the pointer
 * coordinates, the thumbnail icon involved and a frame rectangle. The constructor fills every
 * value, and each one can still be reassigned later through its property.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace MyPhotoIndex.Controls
{
    public class ThumbnailMouseEventArgs : EventArgs
    {
        private Rectangle m_frameRect;
        private int m_imageId;
        private MouseButtons m_mouseButton;
        private Keys m_modifiers;
        private ThumbnailIcon m_thumbnailIcon;
        private int m_x;
        private int m_Y;

        /// <summary>
        /// Each argument is stored as given with no checks, so a null icon or an empty rectangle
        /// passes through unchanged. The x and y arguments come before the icon and the rectangle.
        /// </summary>
        public ThumbnailMouseEventArgs(int imageId, MouseButtons mouseButton, Keys modifiers, int x, int y,
                                       ThumbnailIcon thumbnailIcon, Rectangle frameRect)
        {
            m_imageId = imageId;
            m_mouseButton = mouseButton;
            m_modifiers = modifiers;
            m_x = x;
            m_Y = y;
            m_thumbnailIcon = thumbnailIcon;
            m_frameRect = frameRect;
        }

        public MouseButtons MouseButton
        {
            get { return m_mouseButton; }
            set { m_mouseButton = value; }
        }

        public int ImageId
        {
            get { return m_imageId; }
            set { m_imageId = value; }
        }

        public Keys Modifiers
        {
            get { return m_modifiers; }
            set { m_modifiers = value; }
        }


        public int X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public int Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        public ThumbnailIcon ThumbnailIcon
        {
            get { return m_thumbnailIcon; }
            set { m_thumbnailIcon = value; }
        }

        /// <summary>
        /// Rectangle is a value type, so this getter returns a copy. Changing that copy's fields
        /// leaves the stored frame unchanged; assign the property to change it.
        /// </summary>
        public Rectangle FrameRect
        {
            get { return m_frameRect; }
            set { m_frameRect = value; }
        }
    }
}
