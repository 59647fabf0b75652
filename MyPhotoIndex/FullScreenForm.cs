using System;
using System.Threading;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex
{
    /// <summary>
    /// Gui that allows viewing of images in a full screen environment.
    /// By default, the selected image in the calling application is viewed.
    /// A collection of images with a selection (that can be different from the selected
    /// image in the calling application) can be provided by setting the ImageList property.
    /// </summary>
    public partial class FullScreenForm : Form
    {
        #region Components and variables.

        /// <summary>
        /// The full screen toolstrip to provide additional controls.
        /// </summary>
        private FullScreenToolstrip m_toolstrip;

        /// <summary>
        /// Image we are currently viewing.
        /// </summary>
        private Image m_image;

        /// <summary>
        /// In case we change the image, allows two images to be seen through the transformation.
        /// </summary>
        private Image m_oldImage;

        /// <summary>
        /// The bounds of the old image when transformed.
        /// </summary>
        private Rectangle m_oldBounds;

        /// <summary>
        /// When we are viewing images, we need to know the size and position to show it for scrolling.
        /// </summary>
        private Size m_imageDrawSize = new Size();

        /// <summary>
        /// As we want to move the image on mouse move, we need to record the mouse position and recalculate the
        /// drawing point.
        /// </summary>
        private Point m_lastMousePosition;

        /// <summary>
        /// Position to draw the image when viewed.
        /// </summary>
        private Point m_drawingPoint;

        /// <summary>
        /// Indicates whether we are in a slide show.
        /// </summary>
        private bool m_slideShowActive;

        /// <summary>
        /// If no images are passed, da selected image is this one.
        /// </summary>
        private int m_selectedImage = -1;

        /// <summary>
        /// Allow us to stop processing as the view is closing.
        /// </summary>
        private bool m_valid = true;

        /// <summary>
        /// Held while a picture loads, so that loads started by quick selection changes do not
        /// dispose each other's pictures.
        /// </summary>
        private object m_imageLoadLock = new object();
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets the image list to view in this full screen viewer.
        /// </summary>
        public MyPhotoIndex.Interfaces.Imaging.IImageCollection ImageList
        {
            get { return myPhotoIndexThumbnailViewer1.ImageList; }
            set { myPhotoIndexThumbnailViewer1.ImageList = value; }
        }

        /// <summary>
        /// Gets the selection made within the displayed image list. If you use this property
        /// you should get it before the form is closed since the selection will be lost when
        /// the form is destroyed.
        /// </summary>
        public ReadOnlyCollection<int> SelectedList
        {
            get 
            { 
                return myPhotoIndexThumbnailViewer1.CheckedImages; 
            }
        }
        #endregion

        /// <summary>
        /// Initialise the full screen form.
        /// </summary>
        public FullScreenForm()
        {
            InitializeComponent();

            pictureBox1.MouseClick += new MouseEventHandler(FullScreenForm_MouseClick);
            MouseWheel += new MouseEventHandler(FullScreenForm_MouseWheel);
        }

        /// <summary>
        /// Handle mouse wheel to attempt zooming.
        /// </summary>
        private void FullScreenForm_MouseWheel(object sender, MouseEventArgs e)
        {
            // A zero delta counts as zoom out.
            if (e.Delta > 0)
            {
                ZoomIn();
            }
            else
            {
                ZoomOut();
            }
        }

        /// <summary>
        /// The selected image.
        /// </summary>
        public FullScreenForm(int selectedImage) : this()
        {
            m_selectedImage = selectedImage;
        }

        /// <summary>
        /// On closing, ensure we stop all threads.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // This is cleared before base.OnClosing so that the pool loader and Paint stop using
            // the form.
            m_valid = false;
            base.OnClosing(e);
        }

        void FullScreenForm_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Load the full screen form. By default, we load the selected image.
        /// </summary>
        private void FullScreenForm_Load(object sender, EventArgs e)
        {
            // Load toolstrip
            m_toolstrip = new FullScreenToolstrip();
            m_toolstrip.Show(this);

            // Position it on the screen
            m_toolstrip.Top = 10;
            if (RightToLeft == RightToLeft.Yes)
            {
                // With right-to-left layout the toolstrip sits at the right edge, 20 pixels in.
                m_toolstrip.Left = Size.Width - m_toolstrip.Size.Width - 20;
            }
            else
            {
                m_toolstrip.Left = 20;
            }

            // If we have a selected image, show it.
            if (m_selectedImage != -1)
            {
                myPhotoIndexThumbnailViewer1.SelectImage(m_selectedImage, true);
                myPhotoIndexThumbnailViewer1.ScrollToSelected();
            }
            else
            {
                myPhotoIndexThumbnailViewer1.SelectFirstImage();
            }
        }

        /// <summary>
        /// On closing, ensure the toolstrip is closed as it is not part of the form.
        /// </summary>
        private void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            if (m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }

            // The toolstrip is a separate window opened in Load, so it has to be closed here.
            m_toolstrip.Close();
        }

        /// <summary>
        /// Process key commands to provide additional functions.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl with the main plus or minus key is matched on the key code and the Ctrl bit, so
            // other modifiers may also be held. The keypad keys below are matched exactly, without
            // modifiers. Returning true stops the key from reaching the focused control.
            if ((keyData & Keys.KeyCode) == Keys.Oemplus &&
                (keyData & Keys.Control) == Keys.Control)
            {
                ZoomIn();
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.OemMinus &&
                (keyData & Keys.Control) == Keys.Control)
            {
                ZoomOut();
                return true;
            }
            switch (keyData)
            {
                case Keys.Add:
                    ZoomIn();
                    return true;
                case Keys.Subtract:
                    ZoomOut();
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Trap escape key to close form.
        /// </summary>
        private void FullScreenForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
                case Keys.Space:
                    // SingleSelection is set in the designer, so index 0 is the one selected
                    // picture, when there is one.
                    if (myPhotoIndexThumbnailViewer1.SelectedImages.Count > 0)
                    {
                        myPhotoIndexThumbnailViewer1.ToggleChecked(myPhotoIndexThumbnailViewer1.SelectedImages[0]);
                    }
                    break;
            }
        }

        /// <summary>
        /// The selection in the thumbnail viewer has changed, so load the image.
        /// </summary>
        private void myPhotoIndexThumbnailViewer1_SelectionChangedEvent(object sender, SelectedImageInfo e)
        {
            if (myPhotoIndexThumbnailViewer1.SelectedImages.Count == 0)
            {
                return;
            }
            
            // Get the image data.
            MyPhotoIndex.Interfaces.Imaging.IImageData data = Singleton<Storage>.Instance[myPhotoIndexThumbnailViewer1.SelectedImages[0]];

            if (data.LinkStatus == MyPhotoIndex.Interfaces.Imaging.ImageLinkStatus.Valid)
            {
                // Loading runs on a pool thread so the window keeps responding. ImageChanged is
                // then brought back to the UI thread through Invoke.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ImageChangedAsyncLocked));
            }
            else if (m_slideShowActive)
            {
                // A picture whose link is not valid is never loaded, so ImageChanged will not
                // re-enable the timer. Re-enabling it here keeps the slide show moving past that
                // picture.
                timer1.Enabled = true;
            }
        }

        private void ImageChangedAsyncLocked(object state)
        {
            lock (m_imageLoadLock)
            {
                ImageChangedAsync(state);
            }
        }

        /// <summary>
        /// Called by the thread pool to process the transformation between the
        /// two images and then the final image fit.
        /// </summary>
        private void ImageChangedAsync(object state)
        {
            if (myPhotoIndexThumbnailViewer1.SelectedImages.Count == 0)
            {
                return;
            }
            
            // Get the image data.
            MyPhotoIndex.Interfaces.Imaging.IImageData data = Singleton<Storage>.Instance[myPhotoIndexThumbnailViewer1.SelectedImages[0]];

            if (data.LinkStatus == MyPhotoIndex.Interfaces.Imaging.ImageLinkStatus.Valid)
            {
                if (m_oldImage != null)
                {
                    m_oldImage = null;
                }

                // Record old position.
                m_oldBounds = new Rectangle(m_drawingPoint, m_imageDrawSize);

                // Load it via its format provider.
                IImageFormatProvider provider = data.FormatProvider;
                // m_oldBounds was captured above, before ImageChanged recentres m_drawingPoint for
                // the new picture.
                Image loadedImage = provider.LoadImage(data);

                // m_valid is cleared in OnClosing. Once the form is closing, the loaded picture is
                // not marshalled back to it. The pictures are swapped on the UI thread, the one
                // that paints m_image.
                if (m_valid)
                {
                    Invoke(new ThreadStart(delegate
                    {
                        if (m_image != null)
                        {
                            // The outgoing picture is copied at the size it was drawn, so the
                            // transition effect can still paint it within m_oldBounds. This copy
                            // must happen before m_image is disposed.
                            m_oldImage = new Bitmap(m_image, m_imageDrawSize.Width, m_imageDrawSize.Height);
                            m_image.Dispose();
                            m_image = null;
                        }

                        m_image = loadedImage;
                        ImageChanged();
                    }));
                }
            }
        }

        /// <summary>
        /// On image changed, if loaded, fit it to the screen.
        /// </summary>
        private void ImageChanged()
        {
            if (m_image != null)
            {
                // Actual size is used only when the whole picture fits inside the box. Larger
                // pictures are fitted instead, so small ones are not scaled up.
                bool useActualSize = false;

                // Don't want to scale up unless image is really small. Most images should fit anyway.
                if (ImageAlgo.IsLandscapeImage(m_image.Size))
                {
                    if (m_image.Width < pictureBox1.Width && m_image.Height < pictureBox1.Height)
                    {
                        useActualSize = true;
                    }
                }
                else
                {
                    if (m_image.Width < pictureBox1.Width && m_image.Height < pictureBox1.Height)
                    {
                        useActualSize = true;
                    }
                }

                // Clear scale before changing canvas.
                if (useActualSize)
                {
                    // Redraw is left false because the transition below paints the new picture.
                    UseActualSize(false);
                }
                else
                {
                    // Reset defaults.
                    FitScreen(false);
                }

                Rectangle newDrawingPosition = new Rectangle(m_drawingPoint, m_imageDrawSize);

                // The using block disposes the outgoing copy once the transition has drawn. A null
                // m_oldImage is allowed, because using skips Dispose on null. correctlySized holds
                // the new picture already scaled to its draw size.
                using (Image oldImg = m_oldImage)
                using (Bitmap correctlySized = new Bitmap(m_image, newDrawingPosition.Width, newDrawingPosition.Height))
                using (Graphics g = Graphics.FromHwnd(pictureBox1.Handle))
                {
                    ReadOnlyCollection<ISlideShowEffectPlugin> effects = MyPhotoIndex.Plugins.Manager.GetPlugins<ISlideShowEffectPlugin>();
                    // Transform draws straight onto the picture box window. Without a chosen
                    // effect, or with no effects, a refresh repaints through pictureBox1_Paint.
                    if (effects.Count > 0)
                    {
                        ISlideShowEffectPlugin currentEffect = m_toolstrip.Effect;
                        if (currentEffect != null)
                        {
                            currentEffect.Transform(g, pictureBox1.ClientRectangle, m_oldImage, correctlySized, m_oldBounds, newDrawingPosition);
                        }
                        else
                        {
                            pictureBox1.Refresh();
                        }
                    }
                    else
                    {
                        pictureBox1.Refresh();
                    }
                }                
            }

            if (m_slideShowActive)
            {
                timer1.Enabled = true;
            }
        }

        #region Events and commands

        /// <summary>
        /// Taking focus on mouse enter lets the form's wheel and key handlers receive input.
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            Select();
        }

        /// <summary>
        /// Start slide show mode.
        /// </summary>
        public void StartSlideShow(int seconds)
        {
            // Undocking both controls and sizing the picture box to the whole form lets it cover
            // the thumbnail strip. FitScreen then refits the picture to the larger box.
            myPhotoIndexThumbnailViewer1.Dock = DockStyle.None;
            pictureBox1.Dock = DockStyle.None;
            pictureBox1.Width = Width;
            pictureBox1.Height = Height;
            FitScreen();

            // Interval is in milliseconds, so 5 seconds becomes 5000. WinForms rejects an interval
            // below 1, so seconds must be at least 1.
            timer1.Interval = seconds * 1000;
            timer1.Start();
            m_slideShowActive = true;
        }

        /// <summary>
        /// Stop slide show.
        /// </summary>
        public void StopSlideShow()
        {
            // Docking both controls again restores the side-by-side layout, and the picture is
            // refitted to the smaller box.
            myPhotoIndexThumbnailViewer1.Dock = DockStyle.Fill;
            pictureBox1.Dock = DockStyle.Fill;
            FitScreen();

            timer1.Stop();
            m_slideShowActive = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer stays off while the next picture loads and is turned back on only after
            // that picture has been drawn. The interval therefore counts from when a picture
            // appears, not from the last tick.
            timer1.Enabled = false;
            if (myPhotoIndexThumbnailViewer1.SelectedImages.Count > 0)
            {
                m_selectedImage = myPhotoIndexThumbnailViewer1.SelectedImages[0];
            }

            int nextImg = myPhotoIndexThumbnailViewer1.SelectNextThumbnail();
            // If selecting the next thumbnail leaves the selection where it was, this is taken as
            // the end of the list.
            if (nextImg == m_selectedImage)
            {
                // No more images
                m_toolstrip.SlideShowEnded();
            }
        }

        /// <summary>
        /// Zoom the main image to its actual size.
        /// </summary>
        internal void UseActualSize()
        {
            UseActualSize(true);
        }

        /// <summary>
        /// Implementation to Zoom to actual size.
        /// </summary>
        internal void UseActualSize(bool redraw)
        {
            // There is no null check here. ImageChanged calls this only when m_image is set.
            m_imageDrawSize = m_image.Size;
            m_toolstrip.ImageZoomPercent = 100;
            CenterImage();
            if (redraw)
            {
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Fit the main image to the available screen space.
        /// </summary>
        internal void FitScreen()
        {
            FitScreen(true);
        }

        /// <summary>
        /// Implementation to fit image to screen.
        /// </summary>
        internal void FitScreen(bool redraw)
        {
            if (m_image == null)
            {
                return;
            }
            m_imageDrawSize = ImageAlgo.GetImageProportionalSize(new SizeF(m_image.Width, m_image.Height), new SizeF(pictureBox1.Width, pictureBox1.Height));
            CenterImage();

            UpdateZoomValues();

            if (redraw)
            {
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// On mouse move, pan the image.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Panning only applies when the drawn picture is larger than the box in both
                // directions.
                if (m_imageDrawSize.Width <= pictureBox1.Width ||
                    m_imageDrawSize.Height <= pictureBox1.Height)
                {
                    return;
                }

                // Change drawing position.
                m_drawingPoint.X += e.Location.X - m_lastMousePosition.X;
                m_drawingPoint.Y += e.Location.Y - m_lastMousePosition.Y;

                // Too far?
                int maxOffsetX = pictureBox1.Width - m_imageDrawSize.Width;
                int maxOffsetY = pictureBox1.Height - m_imageDrawSize.Height;

                if (m_drawingPoint.X > 0)
                {
                    m_drawingPoint.X = 0;
                }
                if (m_drawingPoint.Y > 0)
                {
                    m_drawingPoint.Y = 0;
                }

                if (m_drawingPoint.X < maxOffsetX)
                {
                    m_drawingPoint.X = maxOffsetX;
                }
                if (m_drawingPoint.Y < maxOffsetY)
                {
                    m_drawingPoint.Y = maxOffsetY;
                }

                m_lastMousePosition = e.Location;

                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Record last position for mouse move, see above.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_lastMousePosition = e.Location;

                if (m_imageDrawSize.Width > pictureBox1.Width ||
                    m_imageDrawSize.Height > pictureBox1.Height)
                {
                    Cursor = Cursors.Hand;
                }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (Cursor == Cursors.Hand)
            {
                Cursor = Cursors.Default;
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (m_image != null && m_valid)
            {
                e.Graphics.DrawImage(m_image, new Rectangle(m_drawingPoint, m_imageDrawSize));
            }
        }


        #endregion

        #region Zoom methods
        /// <summary>
        /// Increase zoom of image.
        /// </summary>
        internal void ZoomIn()
        {
            if (m_image == null)
            {
                return;
            }

            // Each step is a tenth of the current draw size. For example, 800x600 grows to 880x660
            // before being passed to GetImageProportionalSize with the source size.
            int xChange = m_imageDrawSize.Width / 10;
            int yChange = m_imageDrawSize.Height / 10;

            m_imageDrawSize = ImageAlgo.GetImageProportionalSize(new SizeF(m_image.Width, m_image.Height), new SizeF(m_imageDrawSize.Width + xChange, m_imageDrawSize.Height + yChange));
            CenterImage();
            UpdateZoomValues();

            pictureBox1.Refresh();
        }

        /// <summary>
        /// Decrease zoom of image.
        /// </summary>
        internal void ZoomOut()
        {
            if (m_image == null)
            {
                return;
            }

            int xChange = m_imageDrawSize.Width / 10;
            int yChange = m_imageDrawSize.Height / 10;

            // Zoom out stops at the fit-to-screen size, so the picture never shrinks below what
            // FitScreen would give.
            Size minSize = ImageAlgo.GetImageProportionalSize(new SizeF(m_image.Width, m_image.Height), new SizeF(pictureBox1.Width, pictureBox1.Height));

            int newX = Math.Max(m_imageDrawSize.Width - xChange, minSize.Width);
            int newY = Math.Max(m_imageDrawSize.Height - yChange, minSize.Height);

            m_imageDrawSize = ImageAlgo.GetImageProportionalSize(new SizeF(m_image.Width, m_image.Height),
                new SizeF(newX, newY));
            CenterImage();
            UpdateZoomValues();

            pictureBox1.Refresh();
        }

        /// <summary>
        /// So that zoom values on the toolstrip are correct.
        /// </summary>
        internal void UpdateZoomValues()
        {
            // Zoom is measured on width against the source picture and truncated. For example,
            // 1023 drawn of 2048 gives 49.95, shown as 49. m_image must not be null; every shown
            // caller checks it first.
            double zoomNum = ((double)m_imageDrawSize.Width) / m_image.Width;
            double zoomAsPercent = zoomNum * 100d;

            m_toolstrip.ImageZoomPercent = (int)zoomAsPercent;
        }

        /// <summary>
        /// So that added parts of image are shared equally on two sides.
        /// </summary>
        internal void CenterImage()
        {
            // When the picture is larger than the box, the offsets go negative and the overflow is
            // split evenly. For example, a box 1000 wide with a picture 1500 wide gives X = -250.
            int xCenter = (pictureBox1.Width - m_imageDrawSize.Width) / 2;
            int yCenter = (pictureBox1.Height - m_imageDrawSize.Height) / 2;

            m_drawingPoint = new Point(xCenter, yCenter);
        }

        #endregion

    }
}
