/*
 * Draws one thumbnail tile in the viewer: the image, or its comment as a caption, plus overlays, a
 * selection border with shaded edges, and an optional check box and icon strip. Each paint stores
 * the rectangles of the check box, rating stars, categories box, play and stop icons and text.
 * GetThumbnailIconFromMousePos hit-tests against those, so its answers reflect the most recent
 * paint. Images, fonts and one caption TextBox are static and shared by every thumbnail, and the
 * TextBox is locked while in use. RotateAnimation and FlashTagIcon draw straight onto the parent's
 * window, outside a paint pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using MyPhotoIndex.Utilities;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Controls.Resources;

namespace MyPhotoIndex.Controls
{
	/// <summary>
	/// Thumbnail
	/// </summary>
	[Serializable()]
	public class Thumbnail : ImageInstance
	{
        private MyPhotoIndexThumbnailViewer m_parent;
        private CategoryRenderer m_categoryRenderer;
        /// <summary>
        /// When true, DrawImage renders the comment caption instead of the picture.
        /// </summary>
        private bool m_showImageInfo;
		/// <summary>
		/// These two flags record what the last DrawFrame actually drew, and the hit test reads
		/// them.
		/// </summary>
		private bool m_showInfoIcons;
        private bool m_showCheckBoxes;
        private bool m_videoPlaying;
        /// <summary>
        /// Filled in while drawing and Empty until then. An Empty rectangle contains no point, so a
        /// hit test before any paint falls through to Invalid.
        /// </summary>
        private Rectangle m_ratingStarsRect = Rectangle.Empty;
        private Rectangle m_playIconRect = Rectangle.Empty;
        private Rectangle m_stopIconRect = Rectangle.Empty;
        private Rectangle m_checkBoxRect = Rectangle.Empty;
        private Rectangle m_categoriesRect = Rectangle.Empty;
        private Rectangle m_dateTextRect = Rectangle.Empty;
        

        private static Image ms_checkBoxCheckedImage = Resources.Resources.CheckBox_Checked;
		private static Image ms_checkBoxUnCheckedImage = Resources.Resources.CheckBox_UnChecked;

		/// <summary>
		/// 16x16 copies of the resource icons, used for the icon strip.
		/// </summary>
		private static Image ms_infoIconImage = new Bitmap(Resources.Resources.info_icon, 16, 16);
		private static Image ms_tagIconImage = new Bitmap(Resources.Resources.Tag_16, 16, 16);
        private static Image ms_tagInvertedIconImage = new Bitmap(Resources.Resources.Tag_16_Inverted, 16, 16);
        private static Image ms_star16Image = new Bitmap(Resources.Resources.star_16, 16, 16);
		private static Image ms_starConfig16Image = new Bitmap(Resources.Resources.star_config_16, 16, 16);
        private static Image ms_playImage = new Bitmap(Resources.Resources.Play, 16, 16);
        private static Image ms_playImageDisabled = new Bitmap(Resources.Resources.Play_disabled, 16, 16);
        private static Image ms_stopImage = new Bitmap(Resources.Resources.stop, 16, 16);
        private static Image ms_stopImageDisabled = new Bitmap(Resources.Resources.stop_disabled, 16, 16);
        /// <summary>
        /// 24x24 overlays drawn at the image's top-left corner.
        /// </summary>
        private static Image ms_fileLockImage = new Bitmap(Resources.Resources.file_lock_24, 24, 24);
        private static Image ms_fileMissingImage = new Bitmap(Properties.Resources.file_missing_24, 24, 24);
        private static Image ms_imageVersionImage = new Bitmap(Resources.Resources.branch_24, 24, 24);

        private static Color ms_borderColor = Color.FromArgb(79, 94, 113);
        private static Color ms_selectedBorderColor = Color.FromArgb(124, 212, 124);
        private static Color ms_selectedNonFocusedColor = Color.FromArgb(124, 200, 124);

        /// <summary>
        /// Ordered from darkest to lightest; DrawFrame draws them outward, one pixel apart.
        /// </summary>
        private static Color[] ms_gradiantBorderColors = new Color[] {
          Color.FromArgb(156, 164, 175)
        ,   Color.FromArgb(170, 179, 191)
        ,   Color.FromArgb(184, 194, 207)
        ,   Color.FromArgb(199, 209, 223)
        ,   Color.FromArgb(213, 224, 239)
	    };

        private static Font ms_imageSourceLabelFont = new Font("verdana", 10);

        private static Font m_font = new Font("family", 8, System.Drawing.FontStyle.Bold);
        /// <summary>
        /// A single TextBox shared by all thumbnails, used only to render captions to a bitmap. The
        /// constructor sets Multiline on it each time.
        /// </summary>
        private static TextBox m_captionTextBox = new TextBox();
        /// <summary>
        /// When not Empty, this is the source area, in pixels of the resized bitmap, that DrawImage
        /// stretches into the image rectangle.
        /// </summary>
        private Rectangle m_displayRectangle = Rectangle.Empty;
        
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="imageData"></param>
		/// <param name="imageRect"></param>
		/// <param name="frameRect"></param>
        public Thumbnail(IImageData imageData, Rectangle imageRect, Rectangle frameRect, MyPhotoIndexThumbnailViewer parent)
            : base(imageData, imageRect, frameRect)
        {
            m_parent = parent;
            m_captionTextBox.Multiline = true;
		}

        /// <summary>
        /// Parent
        /// </summary>
        public MyPhotoIndexThumbnailViewer Parent
        {
            get { return m_parent; }
        }

        /// <summary>
        /// DisplayRectangle
        /// </summary>
        public System.Drawing.Rectangle DisplayRectangle
        {
            get { return m_displayRectangle; }
            set { m_displayRectangle = value; }
        }
        
        /// <summary>
        /// Video playing
        /// </summary>
        public bool VideoPlaying
        {
            get
            {
                return m_videoPlaying;
            }
            set
            {
                m_videoPlaying = value;
            }
        }

        /// <summary>
        /// ShowImage Info
        /// </summary>
        public bool ShowImageInfo
        {
            get
            {
                return m_showImageInfo;
            }
            set
            {
                m_showImageInfo = value;
            }
        }

        /// <summary>
        /// Category renderer
        /// </summary>
        public CategoryRenderer CategoryRenderer
        {
            get { return m_categoryRenderer; }
            set { m_categoryRenderer = value; }
        }

		internal void DrawImage(Graphics graphics, bool selected, bool useCheckBoxes,  bool checkedValue, bool showInfoIcons, bool showDetails)
		{
            // Image drawing and frame drawing are in separate try blocks, so a failure while
            // drawing the image is logged and the frame is still drawn.
            try
            {
                if (!m_showImageInfo)
                {
                    // The image data's lock is held while its Image is read and copied.
                    lock (ImageData.SyncLock)
                    {
                        Image image = Image;
                        Rectangle imageRect = ImageDrawingRect;

                        if (image != null && imageRect.Width > 0 && imageRect.Height > 0)
                        {
                            // A temporary bitmap, resized to the drawing rectangle and disposed
                            // after use. With no display rectangle it is drawn 1:1; otherwise only
                            // the display-rectangle area is drawn, stretched to fill imageRect.
                            using (Image drawingImage = new Bitmap(image, imageRect.Size))
                            {
                                if (m_displayRectangle == Rectangle.Empty)
                                    graphics.DrawImageUnscaled(drawingImage, imageRect);
                                else
                                    graphics.DrawImage(drawingImage, imageRect, m_displayRectangle, System.Drawing.GraphicsUnit.Pixel);
                            }

                            if (ImageData.Encrypted)
                            {
                                graphics.DrawImageUnscaled(ms_fileLockImage, imageRect);
                            }

                            //Draw version image
                            if (ImageData.VersionsCount > 0)
                            {
                                Rectangle r = imageRect;
                                if (ImageData.Encrypted)
                                    r.Offset(30, 0);
                                graphics.DrawImageUnscaled(ms_imageVersionImage, r);
                            }

                            if (ImageData.LinkStatus == ImageLinkStatus.BrokenLink)
                            {
                                Rectangle r = imageRect;
                                graphics.DrawImageUnscaled(ms_fileMissingImage, r);
                                if (!string.IsNullOrEmpty(ImageData.SourceLabel))
                                {
                                    // Drawn at (+22, +8), to the right of the 24 px missing-file
                                    // icon.
                                    graphics.DrawString(ImageData.SourceLabel, ms_imageSourceLabelFont, System.Drawing.Brushes.White, new Point(r.Location.X + 22, r.Location.Y + 8));
                                }
                            }
                        }
                        else if (imageRect.Width > 0 && imageRect.Height > 0)
                            graphics.DrawImage(m_parent.ImageMissingImage, ImageDrawingRect);
                    }
                }
                else
                {
                    DrawImageInfoCaption(graphics);
                }
            }
            catch (ArgumentNullException ae)
            {
                string s = ImageData.ToString();
                Logger.Log(s, ae);
            }
            catch (Exception ex)
            {
                string s = ImageData.ToString();
                Logger.Log(s, ex);
            }

            try
            {
                DrawFrame(graphics, selected, useCheckBoxes, checkedValue, showInfoIcons, showDetails);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
		}

        private void DrawImageInfoCaption(Graphics graphics)
        {
            //We first build a bitmap and then we draw the bitmap only.
            //Otherwise, we get into painting problems because of many newlines and scroller triggering
            //until we do the Redraw
            
            Rectangle imageRect = ImageDrawingRect;

            using (Bitmap bitmap = new Bitmap(imageRect.Width, ImageDrawingRect.Height))
            {
                // The TextBox is static, so this lock stops two thumbnails from overwriting each
                // other's text and bounds between setting them and drawing.
                lock (m_captionTextBox)
                {
                    m_captionTextBox.Text = ImageData.Comment;
                    m_captionTextBox.SetBounds(0, 0, ImageDrawingRect.Width, ImageDrawingRect.Height);
                    m_captionTextBox.DrawToBitmap(bitmap, new Rectangle(0, 0, ImageDrawingRect.Width, ImageDrawingRect.Height));

                    // Clears the area first, then copies the pre-rendered caption bitmap on top of
                    // it.
                    graphics.FillRectangle(Brushes.WhiteSmoke, ImageDrawingRect);
                    graphics.DrawImageUnscaled(bitmap, ImageDrawingRect.Location);
                }
            }
        }

        internal void DrawFrame(Graphics graphics, bool selected, bool showCheckBoxes, bool checkedValue, bool showInfoIcons, bool showDetails)
        {
            // Selected tiles use a slightly different green depending on whether the viewer has
            // focus.
            Color borderColor = m_parent.Focused ? ms_selectedBorderColor : ms_selectedNonFocusedColor;
            using (Pen pen = new Pen(selected ? borderColor : ms_borderColor))
            {
                graphics.DrawRectangle(pen, ImageDrawingRect);

                // A selected tile gets three nested outlines, at 0, 1 and 2 px outside the image,
                // giving a 3 px border.
                if (selected)
                {
                    Rectangle rectangle = ImageDrawingRect;
                    rectangle.Inflate(1, 1);
                    graphics.DrawRectangle(pen, rectangle);

                    rectangle = ImageDrawingRect;
                    rectangle.Inflate(2, 2);
                    graphics.DrawRectangle(pen, rectangle);
                }
            }

            // When selected, the two innermost shade lines take the selection colour and blend
            // with the 3 px border; the outer three always use the grey gradient.
            Color[] colors = new Color[] { selected ? borderColor : ms_gradiantBorderColors[0],
                                            selected ? borderColor : ms_gradiantBorderColors[1],
                                            ms_gradiantBorderColors[2],
                                            ms_gradiantBorderColors[3],
                                            ms_gradiantBorderColors[4] };
            int offset = 1;

            // Each pass draws the bottom edge and the right edge one pixel further out. With
            // Bottom = 100, the five bottom lines fall at y = 101 to 105, each reaching x = Right
            // + offset so the corners meet.
            foreach (Color colorTmp in colors)
			{
                using (Pen pen = new Pen(colorTmp))
                {
                    Point start = new Point(ImageDrawingRect.X, ImageDrawingRect.Bottom + offset);
                    Point end = new Point(ImageDrawingRect.Right + offset, ImageDrawingRect.Bottom + offset);

                    graphics.DrawLine(pen, start, end);

                    start = new Point(ImageDrawingRect.Right + offset, ImageDrawingRect.Top);
                    end = new Point(ImageDrawingRect.Right + offset, ImageDrawingRect.Bottom + offset);

                    graphics.DrawLine(pen, start, end);
                }
                offset++;
			}

			//Draw the chack box
			m_showInfoIcons = false;
			m_showCheckBoxes = false;

            if (showDetails)
            {
                m_showCheckBoxes = showCheckBoxes;
                if (showCheckBoxes)
                    DrawCheckBox(graphics, checkedValue);

                m_showInfoIcons = showInfoIcons;
                if (m_showInfoIcons)
                    DrawInfoIcons(graphics);
            }
		}

        internal void DrawCheckBox(Graphics graphics, bool checkedValue)
        {
            Image image = checkedValue ? ms_checkBoxCheckedImage : ms_checkBoxUnCheckedImage;

			// Aligned to the first icon slot: the right edge sits 5 px past the slot's right edge
			// and the top sits 12 px above the slot's bottom. The rectangle is stored for
			// hit-testing.
			m_checkBoxRect = new Rectangle(new Point(FirstIconRectangle.Right - image.Width + 5, FirstIconRectangle.Bottom - 12), image.Size);
            graphics.DrawImage(image, m_checkBoxRect.Location);
        }

        /// <summary>
        /// Draw info icons
        /// </summary>
        /// <param name="graphics"></param>
        internal void DrawInfoIcons(Graphics graphics)
        {
            Rectangle rectTmp = FirstIconRectangle;

            // Frames narrower than 90 px have no icon slot, so no icons are drawn.
            if (rectTmp.IsEmpty)
                return;

            int [] tags = ImageData.Tags;
            int tagsCount = tags.Length;
            if (tagsCount > 0)
            {
                // The tag icon takes the rightmost slot, and the cursor moves left by width + 5
                // (21 px for a 16 px icon).
                graphics.DrawImageUnscaled(ms_tagIconImage, rectTmp.Location);
                rectTmp.X -= (rectTmp.Width + 5);
            }

            graphics.DrawImageUnscaled(ms_infoIconImage, rectTmp.Location);

            // The rating area starts at the info icon's slot; the cursor then moves a full icon
            // width further left, to where the stars begin.
            m_ratingStarsRect = rectTmp;
            rectTmp.X -= rectTmp.Width;

            if (ImageData.Rating > 0)
            {
                // Each star is placed only 5 px left of the previous one, so stars overlap. With
                // the cursor at 184 and a rating of 3, stars land at 179, 174 and 169.
                for (int i = 0; i < ImageData.Rating; i++)
                {
                    rectTmp.X -= 5;
                    graphics.DrawImageUnscaled(ms_star16Image, rectTmp.Location);
                }
            }
            else
            {
                rectTmp.X -= 5;
                graphics.DrawImageUnscaled(ms_starConfig16Image, rectTmp.Location);
            }

            // An unrated image is sized as one star, matching the single configuration star drawn
            // above.
            int ratingValue = ImageData.Rating;
            if (ratingValue == 0)
                ratingValue++;

			m_ratingStarsRect.X = rectTmp.X;
			// For rating 3 this gives X = 169 and width 29, spanning 169 to 198, just left of the
			// info icon at 200.
			m_ratingStarsRect.Width = ratingValue * 8 + 5;

            // A 13x13 box placed 18 px left of and 2 px below the start of the rating area.
            m_categoriesRect = m_ratingStarsRect;
            m_categoriesRect.Width = 13;
            m_categoriesRect.Height = 13;
            m_categoriesRect.X -= 18;
            m_categoriesRect.Y += 2;

            if (m_categoryRenderer != null)
                m_categoryRenderer.Render(graphics, m_categoriesRect, ImageData);

            if (ImageData.IsVideo)
            {
                // Play sits 17 px left of the categories box (1 px gap plus the 16 px image width)
                // and 1 px higher. Stop sits 12 px further left, so the two 14 px areas overlap by
                // 2 px.
                m_playIconRect = m_categoriesRect;
                m_playIconRect.X -= 1;
                m_playIconRect.X -= ms_playImage.Width;
                m_playIconRect.Y -= 1;
                m_playIconRect.Width = 14;
                m_playIconRect.Height = 14;

                // While playing, play is shown disabled and stop enabled, and the reverse when not
                // playing.
                graphics.DrawImageUnscaled(m_videoPlaying ? ms_playImageDisabled : ms_playImage, m_playIconRect.Location);

                m_stopIconRect = m_playIconRect;
                m_stopIconRect.X += 4;
                m_stopIconRect.X -= ms_playImage.Width;

                graphics.DrawImageUnscaled(m_videoPlaying ? ms_stopImage : ms_stopImageDisabled, m_stopIconRect.Location);
            }

            string dateString = string.Empty;

            // For Top and None no case matches, so an empty string is measured and drawn.
            switch (m_parent.ThumbnailTextInfoDisplayType)
            {
                case ThumbnailTextInfo.DateTaken:
                    {
                        dateString = ImageData.DateTaken.ToString("d", Thread.CurrentThread.CurrentUICulture);
                        break;
                    }
                case ThumbnailTextInfo.DateDigitized:
                    {
                        dateString = ImageData.DateDigitized.ToString("d", Thread.CurrentThread.CurrentUICulture);
                        break;
                    }
                case ThumbnailTextInfo.FileName:
                    {
                        dateString = Path.GetFileNameWithoutExtension(ImageData.FileName);
                        break;
                    }
            }

            SizeF currSizeF = graphics.MeasureString(dateString, m_font);

            Rectangle imageThumbnailRect = FrameDrawingRect;

            // The text starts 5 px in from the frame's left edge, on the row of the icon strip.
            m_dateTextRect.X = imageThumbnailRect.X + 5;
            m_dateTextRect.Y = rectTmp.Y + 2;
            m_dateTextRect.Width = (int)Math.Ceiling(currSizeF.Width);
            m_dateTextRect.Height = (int)Math.Ceiling(currSizeF.Height);

            Point dateLocation = m_dateTextRect.Location;

            graphics.DrawString(dateString, m_font, Brushes.Gray, dateLocation);
        }

		/// <summary>
		/// The rightmost icon slot: a 16x16 rectangle whose left edge is 24 px (the icon width plus
		/// 8) in from the frame's right edge and whose top is 20 px above its bottom. For Right =
		/// 300 and Bottom = 250 it is (276, 230, 16, 16). It is Empty when the frame is under 90 px
		/// wide.
		/// </summary>
		public Rectangle FirstIconRectangle
		{
			get
			{
				Rectangle rect = FrameDrawingRect;

				if (rect.Width < 90)
				{
					return Rectangle.Empty;
				}				
					
				return new Rectangle(new Point(FrameDrawingRect.Right - (ms_infoIconImage.Width + 8), FrameDrawingRect.Bottom - 20), new Size(ms_infoIconImage.Width, ms_infoIconImage.Height));
			}
		}


        /// <summary>
        /// Mirrors DrawInfoIcons' layout using the areas from the last paint. Where areas overlap,
        /// the earlier check wins. For example, the check box wins over the icons, and play wins
        /// over stop.
        /// </summary>
        public ThumbnailIcon GetThumbnailIconFromMousePos(Point mousePosition)
        {
            if (m_showCheckBoxes && m_checkBoxRect.Contains(mousePosition))
                return ThumbnailIcon.CheckBox;

            if (!m_showInfoIcons)
			{
                return ThumbnailIcon.Invalid;
			}
				
        
			var rect = FirstIconRectangle;
			if (rect.IsEmpty)
				return ThumbnailIcon.Invalid;

            int tagCount = 0;
            // Null tags count as zero here.
            if (ImageData.Tags != null)
                tagCount = ImageData.Tags.Length;

            if (rect.Contains(mousePosition))
            {
                if (tagCount > 0)
                    return ThumbnailIcon.Tag;
                else
                    return ThumbnailIcon.Info;
            }

            // The second slot counts as info only when a tag icon occupies the first slot;
            // otherwise the check falls through to the areas stored during the last paint.
            rect.X -= (rect.Width + 5);

            if (rect.Contains(mousePosition))
            {
                if (tagCount > 0)
                    return ThumbnailIcon.Info;
            }

            if (m_ratingStarsRect.Contains(mousePosition))
                return ThumbnailIcon.Rating;

            if (m_categoriesRect.Contains(mousePosition))
                return ThumbnailIcon.Categories;

            if (m_playIconRect.Contains(mousePosition))
                return ThumbnailIcon.Play;

            if (m_stopIconRect.Contains(mousePosition))
                return ThumbnailIcon.Stop;

            if (m_dateTextRect.Contains(mousePosition))
                return ThumbnailIcon.DateText;

            return ThumbnailIcon.Invalid;
        }

        public void RotateAnimation(int fromAngle, int toAngle)
        {
            Color bckColor = m_parent.BackColor;
            // Draws on the parent's window directly, outside its paint cycle.
            using (Graphics graphics = Graphics.FromHwnd(m_parent.Handle))
            {
                using (System.Drawing.Brush brush = new SolidBrush(bckColor))
                {
                    Rectangle rect = ImageDrawingRect;
                    // Erases a margin 6 px around the image with the parent's background colour,
                    // covering the 3 px selection border and the 5 px shading, before animating.
                    rect.Inflate(6, 6);
                    graphics.FillRectangle(brush, rect);
                }

                // The parent supplies the target rectangle for this image id, and the animation
                // moves from the current rectangle to that one.
                Rectangle rectTo = m_parent.GetImageDrawingRect(ImageData.Id);
                ImageAlgo.RotateImageAnimation(graphics, Image, ImageDrawingRect, rectTo, fromAngle, toAngle, bckColor);
            }
        }

        public void FlashTagIcon(bool on)
        {
            using (Graphics graphics = Graphics.FromHwnd(m_parent.Handle))
            {
                Rectangle rect = FirstIconRectangle;
                if (rect.IsEmpty)
                    return;

                int tagCount = ImageData.Tags.Length;

                //Draw Invert image in these rectangles
                if (tagCount > 0)
                    graphics.DrawImageUnscaled(on ? ms_tagInvertedIconImage : ms_tagIconImage, rect.Location);
            }
        }
    }
}
