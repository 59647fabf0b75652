/*
 * Replaces the TreeView's own drawing and input. OnDrawNode paints every row from rectangles
 * computed per node, and OnNodeMouseClick hit-tests those same rectangles, so any layout change
 * goes through the shared helpers. Load builds the nodes from an IImageTagCollection and indexes
 * them by tag id. The control keeps its own multi-selection list and drop target beside the base
 * SelectedNode. UpdateScroll reports how many visible rows overflow after loads, expands,
 * collapses and resizes, and Scroll moves TopNode to the row the host picks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Tree of image tags, drawn by itself: check boxes, expand marks, icons and text are its own
    /// pictures, and its scroll position is set from outside (Scroll) and reported through
    /// ScrollUpdate, so the hosting TreeView panel can drive it with its own scroll bar.
    /// </summary>
    public class MyPhotoIndexImageTagTreeView : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Horizontal step per tree level: the expand mark of a level-2 node starts at 2 * 16 + 2 =
        /// 34.
        /// </summary>
        private const int ms_levelIndent = 16;
        private const int ms_glyphSize = 16;

        private static Color ms_selectedColor = Color.FromArgb(124, 212, 124);
        private static Color ms_dropColor = Color.FromArgb(171, 191, 216);

        private TreeView.DisplayTypeEnum m_displayType = TreeView.DisplayTypeEnum.Classic;
        private bool m_checkBoxes;
        private bool m_showPlusMinus = true;
        private bool m_icons;
        /// <summary>
        /// Maps each tag id to its node and is filled by Load; for a repeated id, only the last
        /// node is kept.
        /// </summary>
        private Dictionary<int, TreeNode> m_tagNodes = new Dictionary<int, TreeNode>();
        /// <summary>
        /// A multi-selection kept apart from the base SelectedNode; the paint marks both.
        /// </summary>
        private List<TreeNode> m_selectedNodes = new List<TreeNode>();
        /// <summary>
        /// The node under a drag in Drop display, painted in the drop colour; null when nothing is
        /// being dragged over.
        /// </summary>
        private TreeNode m_dropNode;

        /// <summary>
        /// Raised when the scroll range or position changes: Maximum is the number of rows that
        /// do not fit, Value the row at the top.
        /// </summary>
        public event EventHandler<ScrollValuesEventArgs> ScrollUpdate;

        public MyPhotoIndexImageTagTreeView()
        {
            // The control shows no scroll bars of its own; the host scrolls it through Scroll and
            // learns the range from ScrollUpdate.
            Scrollable = false;
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            // The base check boxes and plus-minus marks are off so they neither draw nor take
            // clicks; the new properties below turn on the drawn ones.
            base.CheckBoxes = false;
            base.ShowPlusMinus = false;
            TreeViewNodeSorter = new TagTreeSorter();
        }

        public TreeView.DisplayTypeEnum DisplayType
        {
            get { return m_displayType; }
            set { m_displayType = value; Invalidate(); }
        }

        /// <summary>
        /// The tree draws and toggles its check boxes itself.
        /// </summary>
        public new bool CheckBoxes
        {
            get { return m_checkBoxes; }
            set { m_checkBoxes = value; Invalidate(); }
        }

        public new bool ShowPlusMinus
        {
            get { return m_showPlusMinus; }
            set { m_showPlusMinus = value; Invalidate(); }
        }

        /// <summary>
        /// Shows each tag's thumbnail (or the tag icon) before its name.
        /// </summary>
        public bool Icons
        {
            get { return m_icons; }
            set { m_icons = value; Invalidate(); }
        }

        public List<TreeNode> SelectedNodes
        {
            get { return m_selectedNodes; }
        }

        /// <summary>
        /// The checked nodes and every node under them.
        /// </summary>
        public IEnumerable<TreeNode> FilteredNodes
        {
            get
            {
                List<TreeNode> nodes = new List<TreeNode>();
                foreach (TreeNode node in GetCheckedNodes())
                {
                    AddWithChildren(node, nodes);
                }
                return nodes;
            }
        }

        private static void AddWithChildren(TreeNode node, List<TreeNode> nodes)
        {
            // A checked node under another checked node is already in the list with its parent, so
            // it is not added twice.
            if (nodes.Contains(node))
            {
                return;
            }
            nodes.Add(node);
            foreach (TreeNode child in node.Nodes)
            {
                AddWithChildren(child, nodes);
            }
        }

        /// <summary>
        /// Builds a node for every tag of the collection, children under their parents.
        /// </summary>
        public void Load(IImageTagCollection tagCollection)
        {
            // Redrawing is held off while the whole tree is rebuilt.
            BeginUpdate();
            Nodes.Clear();
            m_tagNodes.Clear();
            // The old nodes are gone, so the selection that referred to them is dropped.
            m_selectedNodes.Clear();
            AddTags(Nodes, tagCollection.Tags);
            // Mono's TreeView does not always add a node where the sorter puts it.
            Sort();
            EndUpdate();
            // Run after EndUpdate so the new rows are counted.
            UpdateScroll();
        }

        private void AddTags(TreeNodeCollection nodes, List<IImageTag> tags)
        {
            foreach (IImageTag tag in tags)
            {
                TreeNode node = new TreeNode(tag.Name);
                node.Tag = tag;
                node.Name = tag.Id.ToString();
                node.ToolTipText = tag.Description;
                m_tagNodes[tag.Id] = node;
                nodes.Add(node);
                // Recurses into the child tags depth first, so each tag's subtree is built right
                // under its own node.
                AddTags(node.Nodes, tag.ChildTags);
            }
        }

        public IImageTag GetTag(int id)
        {
            TreeNode node;
            if (m_tagNodes.TryGetValue(id, out node))
            {
                return node.Tag as IImageTag;
            }
            // An id that was never loaded gives null.
            return null;
        }

        public TreeNode[] GetCheckedNodes()
        {
            List<TreeNode> checkedNodes = new List<TreeNode>();
            // Parents come before their children in the result.
            foreach (TreeNode node in AllNodes(Nodes))
            {
                if (node.Checked)
                {
                    checkedNodes.Add(node);
                }
            }
            return checkedNodes.ToArray();
        }

        public void UncheckAll()
        {
            foreach (TreeNode node in AllNodes(Nodes))
            {
                if (node.Checked)
                {
                    node.Checked = false;
                }
            }
            Invalidate();
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Pre-order and lazy: each node is yielded before its subtree, and nodes are read
                // only as the caller iterates.
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// The rows that show now: the roots and the children of expanded nodes, in order.
        /// </summary>
        private List<TreeNode> VisibleNodes()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            AddVisible(Nodes, nodes);
            return nodes;
        }

        private static void AddVisible(TreeNodeCollection nodes, List<TreeNode> visible)
        {
            foreach (TreeNode node in nodes)
            {
                visible.Add(node);
                // The children of a collapsed node are skipped with all their descendants, even
                // descendants that are expanded themselves.
                if (node.IsExpanded)
                {
                    AddVisible(node.Nodes, visible);
                }
            }
        }

        /// <summary>
        /// Puts the given row at the top.
        /// </summary>
        public void Scroll(int value)
        {
            List<TreeNode> nodes = VisibleNodes();
            // A row index outside the visible list is ignored, and the top row stays as it was.
            if (value >= 0 && value < nodes.Count)
            {
                TopNode = nodes[value];
                Invalidate();
            }
        }

        public void UpdateTreeNodesHeight()
        {
            UpdateScroll();
            Invalidate();
        }

        private void UpdateScroll()
        {
            // With nobody listening, there is nothing to report.
            if (ScrollUpdate == null)
            {
                return;
            }
            List<TreeNode> nodes = VisibleNodes();
            // The number of rows that fit, at least one: a client 200 pixels high with ItemHeight
            // 18 fits 11 rows, so 30 visible nodes give a Maximum of 19.
            int rows = Math.Max(1, ClientSize.Height / Math.Max(1, ItemHeight));
            // A TopNode hidden under a collapsed parent is not in the list; IndexOf then gives -1,
            // which is reported as 0.
            int top = (TopNode == null) ? 0 : Math.Max(0, nodes.IndexOf(TopNode));
            ScrollUpdate(this, new ScrollValuesEventArgs(Math.Max(0, nodes.Count - rows), top));
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            UpdateScroll();
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            UpdateScroll();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        private Rectangle RowRectangle(TreeNode node)
        {
            // Full client width at the node's vertical position and one ItemHeight high, whatever
            // the width of its text.
            return new Rectangle(0, node.Bounds.Y, ClientSize.Width, ItemHeight);
        }

        private Rectangle GlyphRectangle(TreeNode node)
        {
            Rectangle row = RowRectangle(node);
            // Indented by level and centred in the row: with ItemHeight 20, the 16-pixel glyph
            // starts 2 pixels down.
            return new Rectangle(node.Level * ms_levelIndent + 2, row.Y + (row.Height - ms_glyphSize) / 2, ms_glyphSize, ms_glyphSize);
        }

        private Rectangle CheckBoxRectangle(TreeNode node)
        {
            Rectangle rect = GlyphRectangle(node);
            if (m_showPlusMinus)
            {
                // With expand marks on, the check box sits one glyph plus 2 pixels further right,
                // at 52 for a level-2 node.
                rect.X += ms_glyphSize + 2;
            }
            return rect;
        }

        /// <summary>
        /// Clicks on the drawn check box or expand mark toggle them; a click with Control held
        /// adds the node to SelectedNodes or takes it out, a plain click makes it the only one.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The check box is tested first. The expand mark counts only on nodes that have
                // children, and any other click on the row goes to selection.
                if (m_checkBoxes && CheckBoxRectangle(e.Node).Contains(e.Location))
                {
                    e.Node.Checked = !e.Node.Checked;
                }
                else if (m_showPlusMinus && e.Node.Nodes.Count > 0 && GlyphRectangle(e.Node).Contains(e.Location))
                {
                    e.Node.Toggle();
                }
                else if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Remove returns false when the node was not selected, so a Control-click
                    // toggles the node's membership.
                    if (!m_selectedNodes.Remove(e.Node))
                    {
                        m_selectedNodes.Add(e.Node);
                    }
                }
                else
                {
                    m_selectedNodes.Clear();
                    m_selectedNodes.Add(e.Node);
                }
                Invalidate();
            }
            // Called after the changes so that NodeMouseClick handlers see the new check state and
            // selection.
            base.OnNodeMouseClick(e);
        }

        /// <summary>
        /// A tag is dragged as its node, to be dropped on another tag.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            // The node itself is the drag data, and it is offered only as a move.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// A double click opens or closes the node, as the expand mark does.
        /// </summary>
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Node.Nodes.Count > 0)
            {
                e.Node.Toggle();
            }
            base.OnNodeMouseDoubleClick(e);
        }

        /// <summary>
        /// In Drop display the node under a drag is marked as the drop target.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            if (m_displayType != TreeView.DisplayTypeEnum.Drop)
            {
                return;
            }
            // Drag coordinates are in screen space, so they are turned into client coordinates
            // before the hit test.
            TreeNode node = GetNodeAt(PointToClient(new Point(drgevent.X, drgevent.Y)));
            // Repaints only when the target row changes, not on every mouse move.
            if (node != m_dropNode)
            {
                m_dropNode = node;
                Invalidate();
            }
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            // The mark is cleared when the drag leaves the control, and again after a drop.
            m_dropNode = null;
            Invalidate();
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            m_dropNode = null;
            Invalidate();
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeNode node = e.Node;
            if (e.Bounds.Height <= 0)
            {
                // A row with no height has nothing on screen to paint.
                return;
            }

            Graphics g = e.Graphics;
            Rectangle row = RowRectangle(node);
            // A row is marked when it is in the multi-selection list or when it is the base
            // SelectedNode.
            bool selected = m_selectedNodes.Contains(node) || node == SelectedNode;

            // Outlook display draws root rows as gradient headers, with bold text further down.
            if (m_displayType == TreeView.DisplayTypeEnum.Outlook && node.Level == 0)
            {
                using (Brush brush = new LinearGradientBrush(row, Color.FromArgb(222, 236, 253), Color.FromArgb(171, 191, 216), LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, row);
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(BackColor))
                {
                    g.FillRectangle(brush, row);
                }
            }

            if (node == m_dropNode || selected)
            {
                Rectangle mark = Rectangle.Inflate(row, -1, -1);
                // A drop target takes the drop colour even when it is also selected.
                using (Brush brush = new SolidBrush(node == m_dropNode ? ms_dropColor : ms_selectedColor))
                {
                    g.FillRectangle(brush, mark);
                }
            }

            // Text starts where the check box would be, so leaves line up with sibling nodes that
            // show expand marks.
            int x = CheckBoxRectangle(node).X;
            if (m_showPlusMinus && node.Nodes.Count > 0)
            {
                g.DrawImage(node.IsExpanded ? Resources.Resources.Collapse_Collapsed : Resources.Resources.Collapse_Closed, GlyphRectangle(node));
            }

            if (m_checkBoxes)
            {
                Rectangle box = CheckBoxRectangle(node);
                g.DrawImage(node.Checked ? Resources.Resources.CheckBox_Checked : Resources.Resources.CheckBox_UnChecked, box);
                // With check boxes, the text moves past the box plus 4 pixels of space.
                x = box.Right + 4;
            }

            Image icon = null;
            if (m_icons)
            {
                IImageTag tag = node.Tag as IImageTag;
                // A tag without a thumbnail, or a node with no tag, gets the default tag icon.
                icon = (tag != null && tag.Thumbnail != null) ? tag.Thumbnail : Resources.Resources.Tag_16;
            }
            else if (ImageList != null && node.ImageIndex >= 0 && node.ImageIndex < ImageList.Images.Count)
            {
                // The ImageList is used only when Icons is off and the node's index is within its
                // range.
                icon = ImageList.Images[node.ImageIndex];
            }
            if (icon != null)
            {
                // Icons fit the row with 2 pixels above and below, up to 24 pixels: a 20-pixel row
                // gives a 16-pixel icon.
                int size = Math.Min(row.Height - 4, 24);
                g.DrawImage(icon, x, row.Y + (row.Height - size) / 2, size, size);
                x += size + 4;
            }

            // The bold font is made for each root row drawn and disposed below; the control's own
            // Font is left alone.
            Font font = (m_displayType == TreeView.DisplayTypeEnum.Outlook && node.Level == 0) ? new Font(Font, FontStyle.Bold) : Font;
            // The width is kept at zero or more when the indent goes past the row's right edge.
            Rectangle textRect = new Rectangle(x, row.Y, Math.Max(0, row.Right - x), row.Height);
            TextRenderer.DrawText(g, node.Text, font, textRect, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (font != Font)
            {
                font.Dispose();
            }
        }
    }
}
