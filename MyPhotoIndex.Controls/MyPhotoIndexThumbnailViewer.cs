/*
 * Shows an image collection as a grid of thumbnails and keeps track of which images are selected
 * and which are checked, each image named by its Id. CreateThumbnails builds one Thumbnail per
 * image, and UpdateLayout gives each one a frame and an image rectangle from the cell size and the
 * first visible row held in the scroll bar's Value. Scrolling, resizing, layout properties and
 * changes to an image's data all go back through UpdateLayout. OnPaint only draws the rectangles
 * stored there. Mouse and arrow-key input changes m_selectedImages and m_checkedImages and raises
 * the selection and mouse-down events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Shows an image collection as a grid of thumbnails, ImageColumns wide, each box keeping the
    /// ImageBoxWidth to ImageBoxHeight proportions (or that size in pixels with OverideImageSize).
    /// It scrolls by rows, selects one or many images and checks them with check boxes. Images
    /// are named by their Id everywhere.
    /// </summary>
    public class MyPhotoIndexThumbnailViewer : Control
    {
        /// <summary>
        /// Height of the row under the image that holds the check box, icons and text.
        /// </summary>
        private const int ms_detailsHeight = 22;

        /// <summary>
        /// Its ImageCollectionLoadedEvent is subscribed only while it is the current list, so
        /// replacing the list stops updates from the old one.
        /// </summary>
        private IImageCollection m_imageList;
        /// <summary>
        /// Grid order: the thumbnail at index i sits in row i / Columns and column i % Columns.
        /// </summary>
        private List<Thumbnail> m_thumbnails = new List<Thumbnail>();
        /// <summary>
        /// Looks thumbnails up by image Id. With duplicate Ids the last thumbnail wins here, while
        /// the list keeps every one of them.
        /// </summary>
        private Dictionary<int, Thumbnail> m_thumbnailsById = new Dictionary<int, Thumbnail>();
        /// <summary>
        /// Selection in the order the images were added; the last entry is the one keyboard
        /// stepping and ScrollToSelected start from.
        /// </summary>
        private List<int> m_selectedImages = new List<int>();
        private List<int> m_checkedImages = new List<int>();
        /// <summary>
        /// Id of the image a Shift-click range starts from; -1 when there is none.
        /// </summary>
        private int m_selectionAnchor = -1;
        /// <summary>
        /// Value is the first visible row, and Maximum is the number of rows that can be scrolled
        /// past.
        /// </summary>
        private MyPhotoIndexScrollBar m_scrollBar = new MyPhotoIndexScrollBar();

        private bool m_allowDrag;
        private bool m_extendNumberOfRows;
        private bool m_overideImageSize;
        private bool m_showDetails;
        private bool m_showInfoIcons;
        private bool m_singleSelection;
        private bool m_useCheckBoxes;
        private bool m_useSelection = true;
        private int m_imageColumns = 4;
        private int m_maximumImageColumns = 10;
        private int m_imageTopMargin = 10;
        private int m_imageBottomMargin = 10;
        private float m_imageBoxWidth = 32F;
        private float m_imageBoxHeight = 32F;
        private Color m_backgroundColor = Color.White;
        private CategoryRenderer m_categoryRenderer;
        private Image m_imageMissingImage = Resources.Resources.NoImage;
        private ThumbnailTextInfo m_thumbnailTextInfoDisplayType = ThumbnailTextInfo.DateTaken;
        private VerticalAlignment m_verticalAlignment = VerticalAlignment.Center;
        /// <summary>
        /// Area around the mouse-down point that the mouse must leave, with the left button held,
        /// before a drag starts. It is empty when no drag is pending.
        /// </summary>
        private Rectangle m_dragStartRectangle = Rectangle.Empty;

        public event EventHandler<SelectedImageInfo> SelectionChangedEvent;

        /// <summary>
        /// Raised when a thumbnail is pressed, once the selection is updated; ThumbnailIcon names
        /// the icon under the mouse.
        /// </summary>
        public event EventHandler<ThumbnailMouseEventArgs> ThumbnailMouseDownEvent;

        public MyPhotoIndexThumbnailViewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer, true);
            m_scrollBar.Dock = DockStyle.Right;
            m_scrollBar.SmallChange = 1;
            m_scrollBar.LargeChange = 1;
            // Every scroll goes through UpdateLayout, which moves the thumbnails' frames.
            m_scrollBar.ValueChanged += new EventHandler(m_scrollBar_ValueChanged);
            Controls.Add(m_scrollBar);
        }

        #region Properties

        public IImageCollection ImageList
        {
            get { return m_imageList; }
            set
            {
                if (m_imageList != null)
                {
                    // Removing a newly created delegate works because delegates to the same method
                    // on the same object compare equal.
                    m_imageList.ImageCollectionLoadedEvent -= new EventHandler<EventArgs>(m_imageList_ImageCollectionLoadedEvent);
                }
                m_imageList = value;
                if (m_imageList != null)
                {
                    m_imageList.ImageCollectionLoadedEvent += new EventHandler<EventArgs>(m_imageList_ImageCollectionLoadedEvent);
                }
                // The selection, checks and anchor are cleared because their Ids belong to the old
                // collection.
                m_selectedImages.Clear();
                m_checkedImages.Clear();
                m_selectionAnchor = -1;
                // Scrolling to the top can re-run UpdateLayout on the old thumbnails before
                // CreateThumbnails replaces them.
                m_scrollBar.Value = 0;
                CreateThumbnails();
            }
        }

        public ReadOnlyCollection<int> SelectedImages
        {
            get { return m_selectedImages.AsReadOnly(); }
        }

        public ReadOnlyCollection<int> CheckedImages
        {
            get { return m_checkedImages.AsReadOnly(); }
        }

        public ReadOnlyCollection<int> UncheckedImages
        {
            get
            {
                // Built anew on each call: every image in grid order whose Id is not checked.
                List<int> uncheckedImages = new List<int>();
                foreach (Thumbnail thumbnail in m_thumbnails)
                {
                    if (!m_checkedImages.Contains(thumbnail.ImageData.Id))
                    {
                        uncheckedImages.Add(thumbnail.ImageData.Id);
                    }
                }
                return uncheckedImages.AsReadOnly();
            }
        }

        /// <summary>
        /// Lets the selected images be dragged out of the viewer, as an int[] of their Ids.
        /// </summary>
        public bool AllowDrag
        {
            get { return m_allowDrag; }
            set { m_allowDrag = value; }
        }

        public bool Buffered
        {
            get { return GetStyle(ControlStyles.OptimizedDoubleBuffer); }
            set { SetStyle(ControlStyles.OptimizedDoubleBuffer, value); }
        }

        public bool ExtendNumberOfRows
        {
            get { return m_extendNumberOfRows; }
            set { m_extendNumberOfRows = value; }
        }

        /// <summary>
        /// When true, ImageBoxWidth and ImageBoxHeight are the box size in pixels and the number
        /// of columns follows the width (up to MaximumImageColumns).
        /// </summary>
        public bool OverideImageSize
        {
            get { return m_overideImageSize; }
            set { m_overideImageSize = value; UpdateLayout(); }
        }

        public bool ScrollbarVisible
        {
            get { return m_scrollBar.Visible; }
            set { m_scrollBar.Visible = value; UpdateLayout(); }
        }

        /// <summary>
        /// Draws the row under each image with the check box, the info icons and the text.
        /// </summary>
        public bool ShowDetails
        {
            get { return m_showDetails; }
            set { m_showDetails = value; UpdateLayout(); }
        }

        public bool ShowInfoIcons
        {
            get { return m_showInfoIcons; }
            set { m_showInfoIcons = value; Invalidate(); }
        }

        public bool SingleSelection
        {
            get { return m_singleSelection; }
            set { m_singleSelection = value; }
        }

        public bool UseCheckBoxes
        {
            get { return m_useCheckBoxes; }
            set { m_useCheckBoxes = value; Invalidate(); }
        }

        public bool UseSelection
        {
            get { return m_useSelection; }
            set { m_useSelection = value; }
        }

        /// <summary>
        /// Kept between 1 and MaximumImageColumns.
        /// </summary>
        public int ImageColumns
        {
            get { return m_imageColumns; }
            // With MaximumImageColumns 10, 0 becomes 1 and 12 becomes 10. Lowering
            // MaximumImageColumns later does not re-clamp this value.
            set { m_imageColumns = Math.Max(1, Math.Min(m_maximumImageColumns, value)); UpdateLayout(); }
        }

        public int MaximumImageColumns
        {
            get { return m_maximumImageColumns; }
            set { m_maximumImageColumns = Math.Max(1, value); }
        }

        public int ImageTopMargin
        {
            get { return m_imageTopMargin; }
            set { m_imageTopMargin = value; UpdateLayout(); }
        }

        public int ImageBottomMargin
        {
            get { return m_imageBottomMargin; }
            set { m_imageBottomMargin = value; UpdateLayout(); }
        }

        public float ImageBoxWidth
        {
            get { return m_imageBoxWidth; }
            set { m_imageBoxWidth = value; UpdateLayout(); }
        }

        public float ImageBoxHeight
        {
            get { return m_imageBoxHeight; }
            set { m_imageBoxHeight = value; UpdateLayout(); }
        }

        /// <summary>
        /// The colour behind the thumbnails; BackColor follows it, so the rotate animation clears
        /// with the same colour.
        /// </summary>
        public Color BackgroundColor
        {
            get { return m_backgroundColor; }
            // Also sets BackColor, which the base control uses for its own background.
            set { m_backgroundColor = value; BackColor = value; Invalidate(); }
        }

        public CategoryRenderer CategoryRenderer
        {
            get { return m_categoryRenderer; }
            set
            {
                m_categoryRenderer = value;
                foreach (Thumbnail thumbnail in m_thumbnails)
                {
                    thumbnail.CategoryRenderer = value;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Drawn in place of an image whose thumbnail is not there.
        /// </summary>
        public Image ImageMissingImage
        {
            get { return m_imageMissingImage; }
            set { m_imageMissingImage = value; Invalidate(); }
        }

        public ThumbnailTextInfo ThumbnailTextInfoDisplayType
        {
            get { return m_thumbnailTextInfoDisplayType; }
            set { m_thumbnailTextInfoDisplayType = value; Invalidate(); }
        }

        /// <summary>
        /// Where an image that is less high than its box sits in it.
        /// </summary>
        public VerticalAlignment VerticalAlignment
        {
            get { return m_verticalAlignment; }
            set { m_verticalAlignment = value; UpdateLayout(); }
        }

        #endregion

        #region Layout

        private int Columns
        {
            get
            {
                if (m_overideImageSize)
                {
                    // With fixed-size boxes the column count follows the width: a 400-pixel grid
                    // with 120-pixel boxes gives 3 columns. The result is clamped to between 1 and
                    // MaximumImageColumns.
                    return Math.Max(1, Math.Min(m_maximumImageColumns, GridWidth / Math.Max(1, (int)m_imageBoxWidth)));
                }
                return m_imageColumns;
            }
        }

        private int GridWidth
        {
            // The client width less the scroll bar when it is visible; it is at least 1 so that
            // divisions by it are defined.
            get { return Math.Max(1, ClientSize.Width - (m_scrollBar.Visible ? m_scrollBar.Width : 0)); }
        }

        private Size CellSize
        {
            get
            {
                int details = m_showDetails ? ms_detailsHeight : 0;
                if (m_overideImageSize)
                {
                    return new Size((int)m_imageBoxWidth, (int)m_imageBoxHeight + details);
                }
                // For example, a 416-pixel client with a 16-pixel scroll bar and 4 columns gives
                // 100-pixel cells. A 32 by 32 box keeps them 100 high, and the details row adds
                // 22, for 122.
                int width = GridWidth / Columns;
                int height = (m_imageBoxWidth > 0) ? (int)(width * m_imageBoxHeight / m_imageBoxWidth) : width;
                return new Size(width, Math.Max(1, height + details));
            }
        }

        private int RowCount
        {
            // Rows rounded up: 10 thumbnails in 4 columns take (10 + 3) / 4 = 3 rows.
            get { return (m_thumbnails.Count + Columns - 1) / Columns; }
        }

        private int VisibleRows
        {
            // Only rows that fit completely count. A 250-pixel-high client with 122-pixel cells
            // shows 2, and it is never less than 1.
            get { return Math.Max(1, ClientSize.Height / CellSize.Height); }
        }

        /// <summary>
        /// Places every thumbnail's frame and image for the current size and scroll row, and sets
        /// the scroll range.
        /// </summary>
        private void UpdateLayout()
        {
            // With 3 rows and 2 visible, the bar scrolls over 1 row. Setting Maximum clamps Value
            // and can re-enter UpdateLayout through ValueChanged, which is why topRow is read only
            // afterwards.
            int maximum = Math.Max(0, RowCount - VisibleRows);
            m_scrollBar.Maximum = maximum;
            // A page equals the visible rows, so the thumb's length shows how much of the grid is
            // on screen.
            m_scrollBar.LargeChange = VisibleRows;
            m_scrollBar.Enabled = maximum > 0;

            int columns = Columns;
            Size cell = CellSize;
            int topRow = m_scrollBar.Value;
            for (int i = 0; i < m_thumbnails.Count; i++)
            {
                Thumbnail thumbnail = m_thumbnails[i];
                // Rows above the first visible row get negative Y and rows below get Y past the
                // client height. OnPaint skips both.
                Rectangle frame = new Rectangle((i % columns) * cell.Width, (i / columns - topRow) * cell.Height, cell.Width, cell.Height);
                thumbnail.FrameDrawingRect = frame;
                thumbnail.ImageDrawingRect = GetImageRectangle(thumbnail, frame);
            }
            Invalidate();
        }

        private Rectangle GetImageRectangle(Thumbnail thumbnail, Rectangle frame)
        {
            // Removes the margins and the details row from the frame. The top margin is also used
            // on the left and right.
            Rectangle area = new Rectangle(frame.X + m_imageTopMargin, frame.Y + m_imageTopMargin,
                frame.Width - 2 * m_imageTopMargin,
                frame.Height - m_imageTopMargin - m_imageBottomMargin - (m_showDetails ? ms_detailsHeight : 0));
            if (area.Width <= 0 || area.Height <= 0)
            {
                return Rectangle.Empty;
            }

            Image image = thumbnail.Image;
            // Uses the loaded thumbnail's size when there is one, and otherwise the size recorded
            // in the image data. When neither is positive, the image fills the whole area.
            Size imageSize = (image != null) ? image.Size : thumbnail.ImageData.ImageSize;
            Size size = (imageSize.Width > 0 && imageSize.Height > 0) ?
                Utilities.ImageAlgo.GetImageProportionalSize(new SizeF(imageSize.Width, imageSize.Height), new SizeF(area.Width, area.Height)) :
                area.Size;

            // If the image is 60 high in an 80-high area, Center moves it down 10 and Bottom moves
            // it down 20. Any other alignment leaves it at the top.
            int y = area.Y;
            if (m_verticalAlignment == VerticalAlignment.Center)
            {
                y += (area.Height - size.Height) / 2;
            }
            else if (m_verticalAlignment == VerticalAlignment.Bottom)
            {
                y += area.Height - size.Height;
            }
            return new Rectangle(area.X + (area.Width - size.Width) / 2, y, size.Width, size.Height);
        }

        private void CreateThumbnails()
        {
            // The old thumbnails are disposed before the list is rebuilt.
            foreach (Thumbnail thumbnail in m_thumbnails)
            {
                thumbnail.Dispose();
            }
            m_thumbnails.Clear();
            m_thumbnailsById.Clear();

            if (m_imageList != null)
            {
                foreach (IImageData imageData in m_imageList)
                {
                    Thumbnail thumbnail = new Thumbnail(imageData, Rectangle.Empty, Rectangle.Empty, this);
                    thumbnail.CategoryRenderer = m_categoryRenderer;
                    // A change to an image's data can change its size, so the thumbnail's handler
                    // schedules a new layout.
                    thumbnail.ImageDataChangedEvent += new EventHandler<ImageDataChangedArgs>(thumbnail_ImageDataChangedEvent);
                    m_thumbnails.Add(thumbnail);
                    m_thumbnailsById[imageData.Id] = thumbnail;
                }
            }
            UpdateLayout();
        }

        void m_imageList_ImageCollectionLoadedEvent(object sender, EventArgs e)
        {
            // The collection can report being loaded from another thread; the rebuild is posted to
            // the control's UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CreateThumbnails));
                return;
            }
            CreateThumbnails();
        }

        void thumbnail_ImageDataChangedEvent(object sender, ImageDataChangedArgs e)
        {
            // UpdateLayout is queued with BeginInvoke, which needs a window handle. Without one
            // the change is ignored, and the next layout picks it up.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(UpdateLayout));
            }
        }

        void m_scrollBar_ValueChanged(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        /// <summary>
        /// Where the image with this Id is drawn now; empty when the viewer does not hold it.
        /// </summary>
        public Rectangle GetImageDrawingRect(int imageId)
        {
            Thumbnail thumbnail;
            if (m_thumbnailsById.TryGetValue(imageId, out thumbnail))
            {
                // Computed again from the stored frame, so the result follows the current scroll
                // row and image size.
                return GetImageRectangle(thumbnail, thumbnail.FrameDrawingRect);
            }
            return Rectangle.Empty;
        }

        private Thumbnail GetThumbnailAt(Point point)
        {
            // Frames do not overlap, so the first hit is the only one. Points in the space right
            // of the last column, or below the last row, return null.
            foreach (Thumbnail thumbnail in m_thumbnails)
            {
                if (thumbnail.FrameDrawingRect.Contains(point))
                {
                    return thumbnail;
                }
            }
            return null;
        }

        #endregion

        #region Selection and checks

        /// <summary>
        /// Adds the image to the selection (replacing it with SingleSelection) or takes it out.
        /// </summary>
        public void SelectImage(int imageId, bool selected)
        {
            // Ids the viewer does not hold are ignored, and no event is raised.
            if (!m_thumbnailsById.ContainsKey(imageId))
            {
                return;
            }
            if (selected)
            {
                if (m_singleSelection)
                {
                    m_selectedImages.Clear();
                }
                if (!m_selectedImages.Contains(imageId))
                {
                    m_selectedImages.Add(imageId);
                }
                // Only selecting moves the Shift-click anchor; deselecting leaves it where it was.
                m_selectionAnchor = imageId;
            }
            else
            {
                m_selectedImages.Remove(imageId);
            }
            // Raised on every call, even when the selection did not change.
            OnSelectionChanged();
        }

        public void SelectFirstImage()
        {
            if (m_thumbnails.Count == 0)
            {
                return;
            }
            m_selectedImages.Clear();
            SelectImage(m_thumbnails[0].ImageData.Id, true);
            // The first image is selected alone and scrolled into view.
            ScrollToSelected();
        }

        /// <summary>
        /// Moves the selection to the image after the last selected one and returns its Id; at the
        /// end of the collection the selection stays and its Id is returned.
        /// </summary>
        public int SelectNextThumbnail()
        {
            return StepSelection(1);
        }

        private int StepSelection(int step)
        {
            // With no thumbnails there is nothing to select, and -1 is returned.
            if (m_thumbnails.Count == 0)
            {
                return -1;
            }
            int index = -1;
            if (m_selectedImages.Count > 0)
            {
                index = m_thumbnails.IndexOf(m_thumbnailsById[m_selectedImages[m_selectedImages.Count - 1]]);
            }
            // With no selection, index is -1, so any step lands on the first image. Steps are
            // clamped to the ends: from index 2 in 4 columns, Up gives -2 and lands on index 0.
            // With 10 images and index 9 selected, a step of 1 stays on 9, nothing changes, and
            // that Id is returned.
            int next = Math.Max(0, Math.Min(m_thumbnails.Count - 1, index + step));
            int id = m_thumbnails[next].ImageData.Id;
            if (next != index)
            {
                m_selectedImages.Clear();
                SelectImage(id, true);
                ScrollToSelected();
            }
            return id;
        }

        /// <summary>
        /// Scrolls so that the last selected image shows.
        /// </summary>
        public void ScrollToSelected()
        {
            if (m_selectedImages.Count == 0)
            {
                return;
            }
            // Only whole visible rows count. If the image's row is above the first visible row it
            // becomes the first visible row; if it is below, it becomes the last.
            int row = m_thumbnails.IndexOf(m_thumbnailsById[m_selectedImages[m_selectedImages.Count - 1]]) / Columns;
            if (row < m_scrollBar.Value)
            {
                m_scrollBar.Value = row;
            }
            else if (row >= m_scrollBar.Value + VisibleRows)
            {
                m_scrollBar.Value = row - VisibleRows + 1;
            }
        }

        public void ToggleChecked(int imageId)
        {
            // Remove returning false means the image was not checked, so it is checked if the
            // viewer holds it.
            if (!m_checkedImages.Remove(imageId) && m_thumbnailsById.ContainsKey(imageId))
            {
                m_checkedImages.Add(imageId);
            }
            Invalidate();
        }

        public void CheckAll()
        {
            m_checkedImages.Clear();
            foreach (Thumbnail thumbnail in m_thumbnails)
            {
                m_checkedImages.Add(thumbnail.ImageData.Id);
            }
            Invalidate();
        }

        private void OnSelectionChanged()
        {
            Invalidate();
            if (SelectionChangedEvent != null)
            {
                // Handlers get a new, empty SelectedImageInfo and read SelectedImages for the
                // selection.
                SelectionChangedEvent(this, new SelectedImageInfo());
            }
        }

        #endregion

        #region Painting and input

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(m_backgroundColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }

            if (m_thumbnails.Count == 0)
            {
                if (m_imageList != null)
                {
                    // The empty-collection text shows only when a collection is set; without one
                    // the viewer stays blank.
                    TextRenderer.DrawText(e.Graphics, Resources.Resources.ThumbnailViewer_PhotoIndexIsEmpty, Font,
                        new Rectangle(0, 0, GridWidth, ClientSize.Height), Color.Gray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                return;
            }

            foreach (Thumbnail thumbnail in m_thumbnails)
            {
                Rectangle frame = thumbnail.FrameDrawingRect;
                // Frames outside the client area or the repaint region are skipped, so each paint
                // draws only the visible thumbnails that need redrawing.
                if (frame.Bottom < 0 || frame.Top > ClientSize.Height || !e.ClipRectangle.IntersectsWith(frame))
                {
                    continue;
                }
                int id = thumbnail.ImageData.Id;
                thumbnail.DrawImage(e.Graphics, m_selectedImages.Contains(id), m_useCheckBoxes, m_checkedImages.Contains(id), m_showInfoIcons, m_showDetails);
            }
        }

        /// <summary>
        /// A click on a check box toggles it. Otherwise a click selects the image: with Control it
        /// is added or taken out, with Shift the images from the last clicked one are selected, and
        /// a plain click (or any click with SingleSelection) selects it alone.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Takes focus first, so the arrow keys reach OnKeyDown after a click.
            Focus();
            base.OnMouseDown(e);

            Thumbnail thumbnail = GetThumbnailAt(e.Location);
            if (thumbnail == null)
            {
                // A left click on empty space clears the selection.
                if (m_useSelection && m_selectedImages.Count > 0 && e.Button == MouseButtons.Left)
                {
                    m_selectedImages.Clear();
                    OnSelectionChanged();
                }
                return;
            }

            int id = thumbnail.ImageData.Id;
            // A click on the check box only toggles it: the selection, the drag and
            // ThumbnailMouseDownEvent are all skipped.
            if (m_useCheckBoxes && m_showDetails && thumbnail.GetThumbnailIconFromMousePos(e.Location) == ThumbnailIcon.CheckBox)
            {
                ToggleChecked(id);
                return;
            }

            if (!m_useSelection)
            {
                return;
            }

            Keys modifiers = ModifierKeys;
            // Control flips this image's selection and keeps the rest.
            if (!m_singleSelection && (modifiers & Keys.Control) == Keys.Control)
            {
                SelectImage(id, !m_selectedImages.Contains(id));
            }
            else if (!m_singleSelection && (modifiers & Keys.Shift) == Keys.Shift && m_selectionAnchor != -1 && m_thumbnailsById.ContainsKey(m_selectionAnchor))
            {
                // Selects the grid-order range between the anchor and the clicked image, both
                // included, in place of the selection. The anchor itself stays put, so the next
                // Shift-click starts from the same image.
                int from = m_thumbnails.IndexOf(m_thumbnailsById[m_selectionAnchor]);
                int to = m_thumbnails.IndexOf(thumbnail);
                m_selectedImages.Clear();
                for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
                {
                    m_selectedImages.Add(m_thumbnails[i].ImageData.Id);
                }
                OnSelectionChanged();
            }
            else if (e.Button == MouseButtons.Left || !m_selectedImages.Contains(id))
            {
                m_selectedImages.Clear();
                SelectImage(id, true);
            }

            Size dragSize = SystemInformation.DragSize;
            // The drag area is centred on the press point and sized by the system drag threshold.
            m_dragStartRectangle = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);

            if (ThumbnailMouseDownEvent != null)
            {
                ThumbnailMouseDownEvent(this, new ThumbnailMouseEventArgs(id, e.Button, modifiers, e.X, e.Y,
                    thumbnail.GetThumbnailIconFromMousePos(e.Location), thumbnail.FrameDrawingRect));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_allowDrag && e.Button == MouseButtons.Left && m_selectedImages.Count > 0 &&
                !m_dragStartRectangle.IsEmpty && !m_dragStartRectangle.Contains(e.Location))
            {
                m_dragStartRectangle = Rectangle.Empty;
                DoDragDrop(m_selectedImages.ToArray(), DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release without a drag cancels the pending one.
            m_dragStartRectangle = Rectangle.Empty;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // A negative delta, wheel toward the user, scrolls down one row; the scroll bar clamps
            // at the ends.
            m_scrollBar.Value += (e.Delta < 0) ? m_scrollBar.SmallChange : -m_scrollBar.SmallChange;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Windows Forms treats the arrow keys as navigation keys by default; claiming them
            // here makes them reach OnKeyDown.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// The arrow keys move the selection by one image or by one row.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!m_useSelection || e.Handled)
            {
                return;
            }
            // Left and Right step one image, while Down and Up step one row by stepping Columns
            // images, clamped at the ends of the collection.
            switch (e.KeyCode)
            {
                case Keys.Right:
                    StepSelection(1);
                    break;
                case Keys.Left:
                    StepSelection(-1);
                    break;
                case Keys.Down:
                    StepSelection(Columns);
                    break;
                case Keys.Up:
                    StepSelection(-Columns);
                    break;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints the thumbnails when focus comes or goes.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the thumbnails; the scroll bar belongs to Controls and is disposed by
                // the base control.
                foreach (Thumbnail thumbnail in m_thumbnails)
                {
                    thumbnail.Dispose();
                }
                m_thumbnails.Clear();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
