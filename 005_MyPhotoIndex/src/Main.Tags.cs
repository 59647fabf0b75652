using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MyPhotoIndex.Controls;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.ImageBank.Query;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Settings;

namespace MyPhotoIndex
{
    // Tags and categories (issue 9)
    public partial class Main
    {
        private const string ASSIGNTAGSOPERATIONID = @"{A03BFD6F-869F-4719-B225-7F6BF30CB5F1}";

        /// <summary>
        /// The colours categories are drawn in, by ColorIndex; a catalogue gets one category of
        /// each, named after it.
        /// </summary>
        private static readonly Color[] ms_categoryColors = new Color[] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Purple };

        private ImageList m_categoryColorsImageList = new ImageList();
        private TreeNode m_tagTreeContextNode;
        private List<IImageData> m_tagsPalette = new List<IImageData>();
        private bool m_draggingPaletteTags;

        #region Start up
        /// <summary>
        /// Wires the tag tree, its menus, the tags palette and the categories menu, and registers
        /// the shortcut that assigns the checked tags.
        /// </summary>
        private void InitTagsAndCategories()
        {
            KeyboardMappings keyboardMappings = ApplicationSettings.Default.KeyboardMappings;
            keyboardMappings.RegisterKeyBoardEvent(ASSIGNTAGSOPERATIONID, new KeyboardShortcutOperationDelegate(AssignCheckedTagsToSelectedImages));
            Disposed += delegate { keyboardMappings.UnregisterKeyBoardEvent(ASSIGNTAGSOPERATIONID); };

            TagTreeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(TagTreeContextMenu_Opening);
            assignToSelectedImagesToolStripMenuItem.Click += delegate { AssignCheckedTagsToSelectedImages(); };
            cmAddTag.Click += delegate { AddTag((m_tagTreeContextNode == null) ? null : (IImageTag)m_tagTreeContextNode.Tag, cmAddTag.Text.Replace("&", "")); };
            cmRemoveTag.Click += delegate { RemoveTag((IImageTag)m_tagTreeContextNode.Tag); };
            cmProperties.Click += delegate { RenameTag((IImageTag)m_tagTreeContextNode.Tag); };
            imageContextMenu.Opening += new System.ComponentModel.CancelEventHandler(imageContextMenu_Opening);
            removeTagToolStripMenuItem.Click += delegate { RemoveTagsFromSelectedImages(tagsPaletteThumbnailViewer.SelectedImages); };

            myPhotoIndexImageTagTreeView1.DragEnter += new DragEventHandler(myPhotoIndexImageTagTreeView1_DragOver);
            myPhotoIndexImageTagTreeView1.DragOver += new DragEventHandler(myPhotoIndexImageTagTreeView1_DragOver);
            myPhotoIndexImageTagTreeView1.DragDrop += new DragEventHandler(myPhotoIndexImageTagTreeView1_DragDrop);
            photoThumbViewer1.AllowDrop = true;
            photoThumbViewer1.DragEnter += new DragEventHandler(ImageDragOver);
            photoThumbViewer1.DragOver += new DragEventHandler(ImageDragOver);
            photoThumbViewer1.DragDrop += new DragEventHandler(photoThumbViewer1_DragDrop);
            photoThumbViewer1.MouseDown += delegate { m_draggingPaletteTags = false; };
            tagsPaletteThumbnailViewer.MouseDown += delegate { m_draggingPaletteTags = true; };
            myPhotoIndexPanel1.ToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(myPhotoIndexPanel1_ToolStrip_ItemClicked);

            photoThumbViewer1.ThumbnailMouseDownEvent += new EventHandler<ThumbnailMouseEventArgs>(photoThumbViewer1_ThumbnailMouseDownEvent);
            editCategoriesToolStripMenuItem.Click += new EventHandler(editCategoriesToolStripMenuItem_Click);
            LoadCategories();
        }

        /// <summary>
        /// The shortcuts of the settings run before the focused control sees the keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ApplicationSettings.Default.KeyboardMappings.HandleShortcut(keyData) == true)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Show the images of tags
        /// <summary>
        /// A click on a tag shows the images that carry it; with tags checked, the images that
        /// carry every checked tag.
        /// </summary>
        private void myPhotoIndexImageTagTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            List<int> tagIds = CheckedTagIds();
            if (tagIds.Count == 0)
            {
                tagIds.Add(((IImageTag)e.Node.Tag).Id);
            }
            AddToTagsPalette(tagIds);
            FilterImagesByTags(new TagsQueryParameter(tagIds.ToArray()));
        }

        private void ShowUnTaggedImages()
        {
            FilterImagesByTags(new UnTaggedQueryParameter());
        }

        /// <summary>
        /// The main view shows the catalogue's images that meet the parameter.
        /// </summary>
        private void FilterImagesByTags(QueryParameter queryParameter)
        {
            Storage storage = Singleton<Storage>.Instance;
            if (photoThumbViewer1.ImageList != storage)
            {
                photoThumbViewer1.ImageList = storage;
            }
            storage.Filter(new QueryParameter[] { queryParameter });
        }

        private List<int> CheckedTagIds()
        {
            List<int> tagIds = new List<int>();
            foreach (TreeNode node in myPhotoIndexImageTagTreeView1.GetCheckedNodes())
            {
                tagIds.Add(((IImageTag)node.Tag).Id);
            }
            return tagIds;
        }
        #endregion

        #region Add, rename and remove tags
        private void AddNewTag()
        {
            AddTag(null, MyPhotoIndex.Resources.Resources.TagTree_AddNewTag);
        }

        /// <summary>
        /// The menu says what adding a tag does here: under the tag the mouse is on, or at the top.
        /// </summary>
        void TagTreeContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_tagTreeContextNode = myPhotoIndexImageTagTreeView1.GetNodeAt(myPhotoIndexImageTagTreeView1.PointToClient(Cursor.Position));
            bool onTag = (m_tagTreeContextNode != null);
            cmAddTag.Text = onTag ? MyPhotoIndex.Resources.Resources.TagTree_NewTag + " " + m_tagTreeContextNode.Text : MyPhotoIndex.Resources.Resources.TagTree_AddNewTag;
            cmRemoveTag.Text = MyPhotoIndex.Resources.Resources.TagTree_RemoveTag;
            cmProperties.Text = MyPhotoIndex.Resources.Resources.TagTree_EditTag;
            cmRemoveTag.Enabled = onTag;
            cmProperties.Enabled = onTag;
        }

        /// <summary>
        /// Asks for a name and adds a tag of that name under parent (at the top for null).
        /// </summary>
        private void AddTag(IImageTag parent, string caption)
        {
            using (TagNameForm form = new TagNameForm(caption, string.Empty))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    CreateTag(parent, form.TagName);
                }
            }
        }

        internal IImageTag CreateTag(IImageTag parent, string name)
        {
            IImageTag tag = Singleton<ImageTagCollection>.Instance.Create(parent, name);
            ReloadTagTree();
            if (parent != null)
            {
                myPhotoIndexImageTagTreeView1.Nodes.Find(parent.Id.ToString(), true)[0].Expand();
            }
            return tag;
        }

        private void RenameTag(IImageTag tag)
        {
            using (TagNameForm form = new TagNameForm(MyPhotoIndex.Resources.Resources.TagTree_EditTag, tag.Name))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    SetTagName(tag, form.TagName);
                }
            }
        }

        internal void SetTagName(IImageTag tag, string name)
        {
            tag.Name = name;
            Singleton<ImageTagCollection>.Instance.SaveTag(tag);
            ReloadTagTree();
        }

        /// <summary>
        /// Removes the tag with the tags under it, from the catalogue and from its images, once
        /// the user agrees.
        /// </summary>
        internal void RemoveTag(IImageTag tag)
        {
            if (ApplicationAlert.Show(string.Format(MyPhotoIndex.Resources.Resources.DeleteTagAlert, tag.Name), MyPhotoIndex.Resources.Resources.DeleteTagAlertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            DeleteTag(tag);
        }

        internal void DeleteTag(IImageTag tag)
        {
            Singleton<ImageTagCollection>.Instance.RemoveTag(tag);
            m_tagsPalette.RemoveAll(delegate(IImageData paletteTag) { return Singleton<ImageTagCollection>.Instance.GetTag(paletteTag.Id) == null; });
            ShowTagsPalette();
            m_tagTreeContextNode = null;
            ReloadTagTree();
            photoThumbViewer1.Invalidate();
        }

        /// <summary>
        /// Makes the tag the last child of newParent; a tag does not go under itself or a tag
        /// under it.
        /// </summary>
        internal void MoveTag(IImageTag tag, IImageTag newParent)
        {
            for (IImageTag parent = newParent; parent != null; parent = parent.Parent)
            {
                if (parent == tag)
                {
                    return;
                }
            }

            List<IImageTag> tags = Singleton<ImageTagCollection>.Instance.Tags;
            ((tag.Parent == null) ? tags : tag.Parent.ChildTags).Remove(tag);
            tag.Offset = newParent.ChildTags.Count;
            newParent.ChildTags.Add(tag);
            tag.Parent = newParent;
            tag.IsRoot = false;
            Singleton<ImageTagCollection>.Instance.SaveTag(tag);
            ReloadTagTree();
            myPhotoIndexImageTagTreeView1.Nodes.Find(newParent.Id.ToString(), true)[0].Expand();
        }

        /// <summary>
        /// Builds the tree again from the tags, keeping which tags are checked and expanded.
        /// </summary>
        private void ReloadTagTree()
        {
            List<string> checkedTags = new List<string>();
            List<string> expandedTags = new List<string>();
            foreach (TreeNode node in AllTagNodes(myPhotoIndexImageTagTreeView1.Nodes))
            {
                if (node.Checked)
                {
                    checkedTags.Add(node.Name);
                }
                if (node.IsExpanded)
                {
                    expandedTags.Add(node.Name);
                }
            }

            myPhotoIndexImageTagTreeView1.Load(Singleton<ImageTagCollection>.Instance);
            foreach (TreeNode node in AllTagNodes(myPhotoIndexImageTagTreeView1.Nodes))
            {
                node.Checked = checkedTags.Contains(node.Name);
                if (expandedTags.Contains(node.Name))
                {
                    node.Expand();
                }
            }
            myPhotoIndexImageTagTreeView1.UpdateTreeNodesHeight();
        }

        private static List<TreeNode> AllTagNodes(TreeNodeCollection nodes)
        {
            List<TreeNode> allNodes = new List<TreeNode>();
            foreach (TreeNode node in nodes)
            {
                allNodes.Add(node);
                allNodes.AddRange(AllTagNodes(node.Nodes));
            }
            return allNodes;
        }
        #endregion

        #region Tag images
        internal void AssignCheckedTagsToSelectedImages()
        {
            AddTagsToImages(CheckedTagIds(), photoThumbViewer1.SelectedImages);
        }

        /// <summary>
        /// Gives the images the tags and keeps them, and puts the tags in the tags palette.
        /// </summary>
        private void AddTagsToImages(IList<int> tagIds, IEnumerable<int> imageIds)
        {
            if (tagIds.Count == 0)
            {
                return;
            }

            int[] tags = new List<int>(tagIds).ToArray();
            foreach (int imageId in new List<int>(imageIds))
            {
                IImageData imageData = Singleton<Storage>.Instance[imageId];
                imageData.AddTags(tags);
                imageData.Update(false, false);
            }
            AddToTagsPalette(tags);
        }

        internal void RemoveTagsFromSelectedImages(IEnumerable<int> tagIds)
        {
            foreach (int imageId in new List<int>(photoThumbViewer1.SelectedImages))
            {
                IImageData imageData = Singleton<Storage>.Instance[imageId];
                foreach (int tagId in tagIds)
                {
                    imageData.RemoveTag(tagId);
                }
                imageData.Update(false, false);
            }
        }

        /// <summary>
        /// Remove Tag lists the tags of the selected images; choosing one takes it off them.
        /// </summary>
        void imageContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            List<int> tagIds = new List<int>();
            foreach (int imageId in photoThumbViewer1.SelectedImages)
            {
                foreach (int tagId in Singleton<Storage>.Instance[imageId].Tags)
                {
                    if (!tagIds.Contains(tagId))
                    {
                        tagIds.Add(tagId);
                    }
                }
            }

            rcMenuRemoveTag.DropDownItems.Clear();
            foreach (int tagId in tagIds)
            {
                IImageTag tag = Singleton<ImageTagCollection>.Instance.GetTag(tagId);
                if (tag != null)
                {
                    ToolStripItem item = rcMenuRemoveTag.DropDownItems.Add(tag.Path);
                    item.Tag = tagId;
                    item.Click += delegate(object itemSender, EventArgs itemArgs) { RemoveTagsFromSelectedImages(new int[] { (int)((ToolStripItem)itemSender).Tag }); };
                }
            }
            rcMenuRemoveTag.Enabled = (rcMenuRemoveTag.DropDownItems.Count > 0);
        }

        /// <summary>
        /// Images and palette tags are dragged as an int[] of their ids: the images go to the tag
        /// tree, the palette tags to the images.
        /// </summary>
        void ImageDragOver(object sender, DragEventArgs e)
        {
            bool dropHere = e.Data.GetDataPresent(typeof(int[])) && ((sender == photoThumbViewer1) == m_draggingPaletteTags);
            e.Effect = dropHere ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Tags are dragged in the tree to move them under another tag.
        /// </summary>
        void myPhotoIndexImageTagTreeView1_DragOver(object sender, DragEventArgs e)
        {
            ImageDragOver(sender, e);
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Images dropped on a tag get the tag; palette tags dropped on a tag are not images. A
        /// tag dropped on another moves under it once the user agrees.
        /// </summary>
        void myPhotoIndexImageTagTreeView1_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode node = myPhotoIndexImageTagTreeView1.GetNodeAt(myPhotoIndexImageTagTreeView1.PointToClient(new Point(e.X, e.Y)));
            if (node == null)
            {
                return;
            }

            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (draggedNode != null)
            {
                IImageTag tag = (IImageTag)draggedNode.Tag;
                if (ApplicationAlert.Show(string.Format(MyPhotoIndex.Resources.Resources.TagChangedParent, tag.Name, node.Text), MyPhotoIndex.Resources.Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    MoveTag(tag, (IImageTag)node.Tag);
                }
            }
            else if (!m_draggingPaletteTags && e.Data.GetDataPresent(typeof(int[])))
            {
                AddTagsToImages(new int[] { ((IImageTag)node.Tag).Id }, (int[])e.Data.GetData(typeof(int[])));
            }
        }

        /// <summary>
        /// Palette tags dropped on an image go to it, or to all the selected images when it is
        /// one of them.
        /// </summary>
        void photoThumbViewer1_DragDrop(object sender, DragEventArgs e)
        {
            if (!m_draggingPaletteTags || !e.Data.GetDataPresent(typeof(int[])))
            {
                return;
            }

            Point point = photoThumbViewer1.PointToClient(new Point(e.X, e.Y));
            foreach (IImageData imageData in photoThumbViewer1.ImageList)
            {
                if (photoThumbViewer1.GetImageDrawingRect(imageData.Id).Contains(point))
                {
                    IEnumerable<int> imageIds = photoThumbViewer1.SelectedImages.Contains(imageData.Id) ? (IEnumerable<int>)photoThumbViewer1.SelectedImages : new int[] { imageData.Id };
                    AddTagsToImages((int[])e.Data.GetData(typeof(int[])), imageIds);
                    return;
                }
            }
        }
        #endregion

        #region Tags palette
        private void AddToTagsPalette(IEnumerable<int> tagIds)
        {
            foreach (int tagId in tagIds)
            {
                IImageTag tag = Singleton<ImageTagCollection>.Instance.GetTag(tagId);
                if (tag != null && !m_tagsPalette.Exists(delegate(IImageData paletteTag) { return paletteTag.Id == tagId; }))
                {
                    m_tagsPalette.Add(new TagsImageData(tag));
                }
            }
            ShowTagsPalette();
        }

        /// <summary>
        /// An empty palette shows nothing, not the empty catalogue's message.
        /// </summary>
        private void ShowTagsPalette()
        {
            tagsPaletteThumbnailViewer.ImageList = (m_tagsPalette.Count == 0) ? null : new SelectedImagesCollection(m_tagsPalette);
        }

        void myPhotoIndexPanel1_ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == clearTagsPaletteToolStripButton)
            {
                m_tagsPalette.Clear();
                ShowTagsPalette();
            }
        }
        #endregion

        #region Categories
        /// <summary>
        /// Gives each colour a category where the catalogue has none in it, and tells the
        /// thumbnails the colour of each category.
        /// </summary>
        private void LoadCategories()
        {
            ImageCategoryCollection categories = Singleton<ImageCategoryCollection>.Instance;
            List<int> colorIndexes = new List<int>();
            foreach (IImageCategory category in categories)
            {
                colorIndexes.Add(category.ColorIndex);
            }

            m_categoryColorsImageList.Images.Clear();
            for (int colorIndex = 0; colorIndex < ms_categoryColors.Length; colorIndex++)
            {
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(ms_categoryColors[colorIndex]);
                }
                m_categoryColorsImageList.Images.Add(bitmap);

                if (!colorIndexes.Contains(colorIndex))
                {
                    categories.Save(new ImageCategory(colorIndex, ms_categoryColors[colorIndex].Name, colorIndex));
                }
            }

            foreach (MyPhotoIndexThumbnailViewer viewer in new MyPhotoIndexThumbnailViewer[] { photoThumbViewer1, SelectedThumbnailViewer })
            {
                viewer.CategoryRenderer.CategoryColors.Clear();
                foreach (ImageCategory category in categories)
                {
                    viewer.CategoryRenderer.CategoryColors[category.Id] = ms_categoryColors[category.ColorIndex % ms_categoryColors.Length];
                }
            }
        }

        /// <summary>
        /// A click on an image's categories box opens the categories menu.
        /// </summary>
        void photoThumbViewer1_ThumbnailMouseDownEvent(object sender, ThumbnailMouseEventArgs e)
        {
            if (e.MouseButton == MouseButtons.Left && e.ThumbnailIcon == ThumbnailIcon.Categories)
            {
                BuildCategoriesMenu();
                categoriesContextMenuStrip.Show(photoThumbViewer1, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// One item for each category, above the separator, checked when every selected image is
        /// in it; choosing it puts the selected images in it or takes them out.
        /// </summary>
        private void BuildCategoriesMenu()
        {
            while (categoriesContextMenuStrip.Items[0] != toolStripSeparator1)
            {
                categoriesContextMenuStrip.Items.RemoveAt(0);
            }

            int index = 0;
            foreach (ImageCategory category in Singleton<ImageCategoryCollection>.Instance)
            {
                bool inCategory = (photoThumbViewer1.SelectedImages.Count > 0);
                foreach (int imageId in photoThumbViewer1.SelectedImages)
                {
                    inCategory &= Singleton<Storage>.Instance[imageId].CategoryExists(category.Id);
                }

                ToolStripMenuItem item = new ToolStripMenuItem(category.Description, m_categoryColorsImageList.Images[category.ColorIndex % ms_categoryColors.Length]);
                item.Checked = inCategory;
                item.Tag = category.Id;
                item.Click += delegate(object itemSender, EventArgs itemArgs)
                {
                    ToolStripMenuItem clickedItem = (ToolStripMenuItem)itemSender;
                    SetSelectedImagesCategory((int)clickedItem.Tag, !clickedItem.Checked);
                };
                categoriesContextMenuStrip.Items.Insert(index++, item);
            }
        }

        internal void SetSelectedImagesCategory(int categoryId, bool inCategory)
        {
            foreach (int imageId in new List<int>(photoThumbViewer1.SelectedImages))
            {
                IImageData imageData = Singleton<Storage>.Instance[imageId];
                if (inCategory)
                {
                    imageData.AddCategories(new int[] { categoryId });
                }
                else
                {
                    imageData.RemoveCategory(categoryId);
                }
                imageData.Update(false, false);
            }
        }

        void editCategoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (EditImageCategoriesForm form = new EditImageCategoriesForm(m_categoryColorsImageList, Singleton<ImageCategoryCollection>.Instance))
            {
                form.ShowDialog(this);
            }
        }
        #endregion
    }
}
