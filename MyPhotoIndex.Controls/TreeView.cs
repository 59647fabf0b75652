/*
 * Wraps an owner-drawn tag tree (tv1) and a separate scroll bar docked at its right edge into one
 * user control, and forwards most properties and methods to the tree unchanged. Scrolling runs in
 * both directions: the tree reports its range and position through ScrollUpdate, which sets up the
 * bar, and a change of the bar's value calls tv1.Scroll. Mouse-wheel steps and drag-over near the
 * top or bottom edge only move the bar's value, so the tree scrolls through that same ValueChanged
 * path. Events of the inner tree are raised again with this control as sender, through public
 * events that hide the inherited ones of the same names.
 */
namespace MyPhotoIndex.Controls
{
    using MyPhotoIndex.Interfaces.Tagging;
    using MyPhotoIndex.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class TreeView : UserControl
    {
        public TreeView()
        {
            // Must run first: tv1 and the scroll bar are created here, and every subscription
            // below would throw on a null field without it.
            this.InitializeComponent();
            this.tv1.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            this.tv1.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseClick);
            this.tv1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseDoubleClick);
            this.tv1.MouseDown += new MouseEventHandler(TreeView_MouseDown);
            this.tv1.MouseClick += new MouseEventHandler(TreeView_MouseClick);
            this.tv1.AfterCheck += new TreeViewEventHandler(TreeView_AfterCheck);
            this.tv1.DragEnter += new DragEventHandler(TreeView_DragEnter);
            this.tv1.DragLeave += new EventHandler(TreeView_DragLeave);
            this.tv1.DragOver += new DragEventHandler(TreeView_DragOver);
            this.tv1.DragDrop += new DragEventHandler(TreeView_DragDrop);
            this.myPhotoIndexScrollBar1.ValueChanged += new EventHandler(myPhotoIndexScrollBar1_ValueChanged);
            this.tv1.ScrollUpdate += new EventHandler<ScrollValuesEventArgs>(tv1_ScrollUpdate);
            this.tv1.MouseWheel += new MouseEventHandler(tv1_MouseWheel);
            // Double buffering the wrapper reduces flicker while the bar and tree repaint during
            // scrolling.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// base.Focused alone is false when a child holds the focus, so the bar and the inner tree
        /// are checked too; any one of the three having focus counts.
        /// </summary>
        public override bool Focused
        {
            get
            {
                if(base.Focused
                    || this.myPhotoIndexScrollBar1.Focused
                    || this.tv1.Focused)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The tree reports its scroll range and position here; this is the only place the bar's
        /// Maximum is set after construction.
        /// </summary>
        private void tv1_ScrollUpdate(object sender, ScrollValuesEventArgs e)
        {
            try
            {
                // Maximum is set before Value so the new position is applied against the range the
                // tree just reported.
                this.myPhotoIndexScrollBar1.Maximum
                    = e.Maximum;
                this.myPhotoIndexScrollBar1.Value
                    = e.Value;
                // A Maximum of 0 means the content fits, so the bar is greyed out; for example
                // e.Maximum 5 enables it, e.Maximum 0 disables it.
                this.myPhotoIndexScrollBar1.Enabled
                    = this.myPhotoIndexScrollBar1.Maximum == 0 ? false : true;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Every change of the bar's value, whether from dragging the bar, the wheel, DragScroll or
        /// ScrollOffset, scrolls the tree to that value.
        /// </summary>
        private void myPhotoIndexScrollBar1_ValueChanged(
            object sender, EventArgs e)
        {
            try
            {
                this.tv1.Scroll(this.myPhotoIndexScrollBar1.Value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// e.Location is in tv1 coordinates; tv1 is docked at (0, 0), so they match this control's
        /// client coordinates for the containment test.
        /// </summary>
        private void tv1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!this.ClientRectangle.Contains(e.Location))
            {
                // A wheel event outside the client area is only passed on as this control's
                // MouseWheel, without scrolling.
                this.OnMouseWheel(e);
                return;
            }
            // A negative Delta is the wheel turned toward the user, which scrolls down; each event
            // moves one SmallChange (1 in the designer), whatever the size of Delta.
            if (e.Delta < 0)
            {
                if (this.myPhotoIndexScrollBar1.Value <
                    this.myPhotoIndexScrollBar1.Maximum)
                {
                    this.myPhotoIndexScrollBar1.Value +=
                        this.myPhotoIndexScrollBar1.SmallChange;
                }
            }
            else
            {
                if (this.myPhotoIndexScrollBar1.Value >
                    this.myPhotoIndexScrollBar1.Minimum)
                {
                    this.myPhotoIndexScrollBar1.Value -=
                        this.myPhotoIndexScrollBar1.SmallChange;
                }
            }
            // Raises this control's own MouseWheel event after the scroll step.
            this.OnMouseWheel(e);
        }

        public bool ShowScrollBar
        {
            get
            {
                return this.myPhotoIndexScrollBar1.Visible;
            }
            set
            {
                this.myPhotoIndexScrollBar1.Visible = value;
            }
        }

        #region Events

        /// <summary>
        /// Each of these private delegates backs a public event that hides the inherited Control
        /// event; handlers attached through this type get the inner tree's events with this wrapper
        /// as sender. A subscriber holding the control as Control or UserControl attaches to the
        /// inherited event instead, which these handlers never raise.
        /// </summary>
        event DragEventHandler dragDropHandler;
        public event DragEventHandler DragDrop { add { this.dragDropHandler += value; } remove { this.dragDropHandler -= value; } }
        private void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            if (dragDropHandler != null) dragDropHandler(this, e);
        }

        event DragEventHandler dragOverHandler;
        public event DragEventHandler DragOver { add { this.dragOverHandler += value; } remove { this.dragOverHandler -= value; } }
        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
            // Edge scrolling happens on every DragOver, even when nobody has subscribed to
            // DragOver.
            this.DragScroll(e);
            if (dragOverHandler != null) dragOverHandler(this, e);
        }

        event EventHandler dragLeaveHandler;
        public event EventHandler DragLeave { add { this.dragLeaveHandler += value; } remove { this.dragLeaveHandler -= value; } }
        private void TreeView_DragLeave(object sender, EventArgs e)
        {
            if (dragLeaveHandler != null) dragLeaveHandler(this, e);
        }

        event DragEventHandler dragEnterHandler;
        public event DragEventHandler DragEnter { add { this.dragEnterHandler += value; } remove { this.dragEnterHandler -= value; } }
        private void TreeView_DragEnter(object sender, DragEventArgs e)
        {
            if (dragEnterHandler != null) dragEnterHandler(this, e);
        }

        event MouseEventHandler mouseClickHandler;
        public event MouseEventHandler MouseClick { add { this.mouseClickHandler += value; } remove { this.mouseClickHandler -= value; } }
        private void TreeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (mouseClickHandler != null) mouseClickHandler(this, e);
        }

        event MouseEventHandler mouseDownHandler;
        public event MouseEventHandler MouseDown { add { this.mouseDownHandler += value; } remove { this.mouseDownHandler -= value; } }
        private void TreeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (mouseDownHandler != null) mouseDownHandler(this, e);
        }

        event TreeViewEventHandler afterCheckHandler;
        public event TreeViewEventHandler AfterCheck { add { this.afterCheckHandler += value; } remove { this.afterCheckHandler -= value; } }
        private void TreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (afterCheckHandler != null) afterCheckHandler(this, e);
        }

        event TreeNodeMouseClickEventHandler nodeMouseClickHandler;
        public event TreeNodeMouseClickEventHandler NodeMouseClick { add { this.nodeMouseClickHandler += value; } remove { this.nodeMouseClickHandler -= value; } }
        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (nodeMouseClickHandler != null) nodeMouseClickHandler(this, e);
        }

        event TreeNodeMouseClickEventHandler nodeMouseDoubleClickHandler;
        public event TreeNodeMouseClickEventHandler NodeMouseDoubleClick { add { this.nodeMouseDoubleClickHandler += value; } remove { this.nodeMouseDoubleClickHandler -= value; } }
        private void TreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (nodeMouseDoubleClickHandler != null) nodeMouseDoubleClickHandler(this, e);
        }

        event TreeViewEventHandler afterSelectHandler;
        public event TreeViewEventHandler AfterSelect { add { this.afterSelectHandler += value; } remove { this.afterSelectHandler -= value; } }
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (afterSelectHandler != null) afterSelectHandler(this, e);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called repeatedly while a drag hovers, so holding the cursor near an edge keeps stepping
        /// one position per DragOver. The cursor is read from Cursor.Position and converted, not
        /// taken from the event arguments.
        /// </summary>
        private void DragScroll(DragEventArgs e)
        {
            Point point = this.PointToClient(
                Cursor.Position);
            int val = this.myPhotoIndexScrollBar1.Value;
            // Bottom band is the last 20 pixels of the whole control: with Height 377, Y 360 gives
            // 380 > 377 and scrolls down, Y 350 gives 370 and does not.
            if (point.Y + 20 > this.Height)
            {
                // Downward stepping is allowed up to Maximum itself, the last position the wheel
                // can reach.
                if (val + 1 >
                    this.myPhotoIndexScrollBar1.Maximum)
                {
                    return;
                }
                this.myPhotoIndexScrollBar1.Value += 1;
            }
            else if (point.Y < 20)
            {
                // Top band is Y below 20; stepping up stops at Minimum, so from value 0 with
                // Minimum 0 nothing happens.
                if (val - 1 <
                    this.myPhotoIndexScrollBar1.Minimum)
                {
                    return;
                }
                this.myPhotoIndexScrollBar1.Value -= 1 ;
            }
        }

        #endregion

        #region Public Methods

        public DisplayTypeEnum DisplayType
        {
            get
            {
                return this.tv1.DisplayType;
            }
            set
            {
                this.tv1.DisplayType = value;
            }
        }
        public bool CheckBoxes
        {
            get
            {
                return this.tv1.CheckBoxes;
            }
            set
            {
                this.tv1.CheckBoxes = value;
            }
        }
        public bool Icons
        {
            get
            {
                return this.tv1.Icons;
            }
            set
            {
                this.tv1.Icons = value;
            }
        }
        /// <summary>
        /// Looks the tag up by id in the inner tree; what it returns for an unknown id depends on
        /// the inner tree.
        /// </summary>
        public IImageTag GetTag(int id)
        {
            return this.tv1.GetTag(id);
        }
        public TreeNode[] GetCheckedNodes()
        {
            return this.tv1.GetCheckedNodes();
        }
        public IEnumerable<TreeNode> FilteredNodes
        {
            get
            {
                return this.tv1.FilteredNodes;
            }
        }

        /// <summary>
        /// Clears check marks in the inner tree only; the scroll position is left as it is.
        /// </summary>
        public void UncheckAll()
        {
            this.tv1.UncheckAll();
        }

        /// <summary>
        /// Fills the inner tree from the collection; the bar's range changes only when the tree
        /// raises ScrollUpdate, not from this call directly.
        /// </summary>
        public void Load(IImageTagCollection tagCollection)
        {
            this.tv1.Load(tagCollection);
        }

        /// <summary>
        /// The designer starts the inner tree in Classic. Default is Classic; Drop marks the node
        /// under a drag, for a tree that images are dropped on.
        /// </summary>
        public enum DisplayTypeEnum
        {
            Classic,
            Outlook,
            Drop,
            Default = Classic,
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Forwards to the inner tree, which the designer starts with Sorted true.
        /// </summary>
        public bool Sorted
        {
            get
            {
                return this.tv1.Sorted;
            }
            set 
            {
                this.tv1.Sorted = value;
            }
        }

        public bool HotTracking
        {
            get
            {
                return this.tv1.HotTracking;
            }
            set 
            {
                this.tv1.HotTracking = value;
            }
        }

        public bool ShowLines
        {
            get
            {
                return this.tv1.ShowLines;
            }
            set
            {
                this.tv1.ShowLines = value;
            }
        }

        public bool ShowPlusMinus
        {
            get
            {
                return this.tv1.ShowPlusMinus;
            }
            set
            {
                this.tv1.ShowPlusMinus = value;
            }
        }

        public bool ShowRootLines
        {
            get
            {
                return this.tv1.ShowRootLines;
            }
            set
            {
                this.tv1.ShowRootLines = value;
            }
        }
        /// <summary>
        /// RelatedImageList names this wrapper's ImageList property, so the designer's index picker
        /// lists images from the list that is forwarded to the inner tree.
        /// </summary>
        [
        DefaultValue(-1), 
        Localizable(true), 
        Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), 
        RelatedImageList("ImageList")
        ]
        public int SelectedImageIndex
        {
            get
            {
                return this.tv1.SelectedImageIndex;
            }
            set
            {
                this.tv1.SelectedImageIndex = value;
            }
        }
        [
        DefaultValue(-1), 
        Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), 
        RelatedImageList("ImageList"),
        RefreshProperties(RefreshProperties.Repaint), 
        Localizable(true)
        ]
        public int ImageIndex
        {
            get
            {
                return this.tv1.ImageIndex;
            }
            set
            {
                this.tv1.ImageIndex = value;
            }
        }

        /// <summary>
        /// ImageKeyConverter with the same RelatedImageList lets the designer offer keys from that
        /// list instead of free text.
        /// </summary>
        [
        TypeConverter(typeof(ImageKeyConverter)), 
        Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), 
        Localizable(true), DefaultValue(""), RelatedImageList("ImageList"), RefreshProperties(RefreshProperties.Repaint)
        ]
        public string ImageKey
        {
            get
            {
               return this.tv1.ImageKey;
            }
            set
            {
                this.tv1.ImageKey = value;
            }
        }

        [
        DefaultValue(""), 
            RefreshProperties(RefreshProperties.Repaint)
        ]
        public ImageList ImageList
        {
            get
            {
                return this.tv1.ImageList;
            }
            set
            {
                this.tv1.ImageList = value;
            }
        }

        /// <summary>
        /// The designer sets 30 on the inner tree; owner drawing is on, so a new height may also
        /// need UpdateTreeNodesHeight.
        /// </summary>
        public int ItemHeight
        {
            get
            {
                return this.tv1.ItemHeight;
            }
            set
            {
                this.tv1.ItemHeight = value;
            }
        }

        public bool ShowNodeToolTips
        {
            get
            {
                return this.tv1.ShowNodeToolTips;
            }
            set
            {
                this.tv1.ShowNodeToolTips = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid and kept out of designer code, since the selection exists
        /// only at run time.
        /// </summary>
        [
        Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public TreeNode SelectedNode
        {
            get
            {
                return this.tv1.SelectedNode;
            }
            set
            {
                this.tv1.SelectedNode = value;
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the individual nodes, which are added
        /// to the inner tree's collection.
        /// </summary>
        [
        MergableProperty(false), 
        Localizable(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TreeNodeCollection Nodes
        {
            get
            {
                return this.tv1.Nodes;
            }
        }

        /// <summary>
        /// point must be in tv1 coordinates, which match this control's client coordinates because
        /// the tree is docked at (0, 0).
        /// </summary>
        public TreeNode GetNodeAt(Point point)
        {
            return this.tv1.GetNodeAt(point);
        }

        public void UpdateTreeNodesHeight()
        {
            this.tv1.UpdateTreeNodesHeight();
        }

        public void Sort()
        {
            this.tv1.Sort();
        }

        /// <summary>
        /// Setting the offset goes through the bar, so the tree follows through ValueChanged just
        /// as with a wheel step.
        /// </summary>
        public int ScrollOffset
        {
            get
            {
                return this.myPhotoIndexScrollBar1.Value;
            }
            set
            {
                this.myPhotoIndexScrollBar1.Value = value;
            }
        }

        /// <summary>
        /// Multi-selection is kept by the inner tree; this only returns the list it exposes.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get
            {
                return this.tv1.SelectedNodes;
            }
        }

        #endregion
    }
}
