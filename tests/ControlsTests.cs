/*
 * Drives the program's Windows Forms controls directly, with no database behind them: the
 * thumbnail viewer, the tag tree and its date sorter, the date entry box and the progress window.
 * The nested test classes feed them. The image collection finds images by id, each image has a
 * plain red thumbnail so painted pixels can be checked, and tags carry settable Offset and
 * ReferenceDate. Where a result lives only inside a control, the test reads it by member name
 * through Field or reflection, after the drawing or loading that sets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void TheViewerSelectsChecksAndStepsThroughItsImages()
        {
            using (MyPhotoIndexThumbnailViewer viewer = new MyPhotoIndexThumbnailViewer())
            {
                int selectionChanges = 0;
                // Counts SelectionChangedEvent raises, so the test can check how many of the
                // selection calls below actually changed something.
                viewer.SelectionChangedEvent += delegate { selectionChanges++; };
                viewer.Size = new Size(400, 200);
                viewer.ImageColumns = 3;
                viewer.ShowDetails = true;
                viewer.UseCheckBoxes = true;
                // The ids are not positions: the viewer is expected to report images by Id, in the
                // collection's order.
                viewer.ImageList = new TestImageCollection(11, 12, 13);

                viewer.SelectFirstImage();
                Assert.Equal(new[] { 11 }, viewer.SelectedImages);
                Assert.Equal(12, viewer.SelectNextThumbnail());
                Assert.Equal(13, viewer.SelectNextThumbnail());
                // The third step is already on the last image (13), so the selection stays on 13
                // instead of wrapping or failing.
                Assert.Equal(13, viewer.SelectNextThumbnail());
                Assert.Equal(new[] { 13 }, viewer.SelectedImages);
                // Four selection calls are made but three changes are expected, so exactly one of
                // them must not raise the event.
                Assert.Equal(3, selectionChanges);

                viewer.ToggleChecked(12);
                Assert.Equal(new[] { 12 }, viewer.CheckedImages);
                Assert.Equal(new[] { 11, 13 }, viewer.UncheckedImages);
                // The second toggle of 12 comes before CheckAll, and the asserts after CheckAll
                // must hold whatever state 12 was left in.
                viewer.ToggleChecked(12);
                viewer.CheckAll();
                Assert.Equal(new[] { 11, 12, 13 }, viewer.CheckedImages);
                Assert.Empty(viewer.UncheckedImages);

                // The selected image gets the green selection ring just outside its picture.
                using (Bitmap bitmap = new Bitmap(viewer.Width, viewer.Height))
                {
                    viewer.DrawToBitmap(bitmap, new Rectangle(Point.Empty, viewer.Size));
                    Rectangle rect = viewer.GetImageDrawingRect(13);
                    Assert.Equal(124, bitmap.GetPixel(rect.Left - 1, rect.Top + rect.Height / 2).R);
                    // The point 5 pixels in from the corner of the drawing rectangle must show the
                    // thumbnail itself, which TestImageData fills with pure red.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(rect.Left + 5, rect.Top + 5).ToArgb());
                }
            }
        }

        [Fact]
        public void TheTagTreeLoadsTagsAndGivesBackTheCheckedOnes()
        {
            TestTag family = new TestTag(1, "Family", 0);
            TestTag anna = new TestTag(2, "Anna", 1);
            // Bob is a child of Family with Offset 0, and Anna is a child with Offset 1, so Bob is
            // expected before Anna even though Anna was added first.
            TestTag bob = new TestTag(3, "Bob", 0);
            family.ChildTags.Add(anna);
            family.ChildTags.Add(bob);
            TestTag trips = new TestTag(4, "Trips", 0);

            using (MyPhotoIndex.Controls.TreeView tree = new MyPhotoIndex.Controls.TreeView())
            {
                tree.CheckBoxes = true;
                // The collection lists Trips before Family, yet the tree shows Family first. Both
                // have Offset 0, so that order comes from the tree, not from the collection.
                tree.Load(new TestTagCollection(trips, family));

                Assert.Equal(new[] { "Family", "Trips" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text });
                // Children follow their tags' Offset, not their names.
                Assert.Equal(new[] { "Bob", "Anna" }, new[] { tree.Nodes[0].Nodes[0].Text, tree.Nodes[0].Nodes[1].Text });
                // TestTagCollection.GetTag searches only its top-level list and would not find
                // Anna (id 2), so the tree must find child tags by its own means.
                Assert.Same(anna, tree.GetTag(2));

                tree.Nodes[0].Nodes[1].Checked = true;
                tree.Nodes[1].Checked = true;
                List<IImageTag> checkedTags = new List<IImageTag>();
                foreach (TreeNode node in tree.GetCheckedNodes())
                {
                    checkedTags.Add((IImageTag)node.Tag);
                }
                // Checked nodes come in tree order, Family's children before Trips. Family itself
                // is absent, so checking a child does not report its parent as checked.
                Assert.Equal(new IImageTag[] { anna, trips }, checkedTags);

                tree.UncheckAll();
                Assert.Empty(tree.GetCheckedNodes());
            }
        }

        [Fact]
        public void ACheckBoxIsHitOnlyWhileItIsShownAlsoBesideTheInfoIcons()
        {
            using (MyPhotoIndexThumbnailViewer viewer = new MyPhotoIndexThumbnailViewer())
            using (Bitmap bitmap = new Bitmap(400, 200))
            {
                viewer.Size = bitmap.Size;
                viewer.ImageColumns = 3;
                viewer.ShowDetails = true;
                viewer.UseCheckBoxes = true;
                viewer.ShowInfoIcons = true;
                viewer.ImageList = new TestImageCollection(11);
                // Image 11 is the only image, so its thumbnail is the first entry of the list
                // Field returns for m_thumbnails.
                Thumbnail thumbnail = ((List<Thumbnail>)Field(viewer, "m_thumbnails"))[0];
                // Drawing comes first, so the box rectangle read next is the one laid out while
                // both checkboxes and info icons are shown.
                viewer.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                Rectangle box = (Rectangle)Field(thumbnail, "m_checkBoxRect");
                // The centre of that box is the probe point for both hit tests.
                Point center = new Point(box.X + box.Width / 2, box.Y + box.Height / 2);
                Assert.Equal(ThumbnailIcon.CheckBox, thumbnail.GetThumbnailIconFromMousePos(center));

                viewer.UseCheckBoxes = false;
                viewer.ShowInfoIcons = false;
                // After a redraw with checkboxes and info icons off, the same point must no longer
                // count as a checkbox hit.
                viewer.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                Assert.Equal(ThumbnailIcon.Invalid, thumbnail.GetThumbnailIconFromMousePos(center));
            }
        }

        [Fact]
        public void TheDateSorterPassesOverNodesWithoutAnImageTag()
        {
            TreeNode parent = new TreeNode("Trips");
            TreeNode later = parent.Nodes.Add("Rome");
            later.Tag = new TestTag(1, "Rome", 0) { ReferenceDate = new DateTime(2008, 5, 1) };
            TreeNode earlier = parent.Nodes.Add("Paris");
            earlier.Tag = new TestTag(2, "Paris", 1) { ReferenceDate = new DateTime(2007, 5, 1) };
            TreeNode untagged = parent.Nodes.Add("Other");
            untagged.Tag = "Other";

            TagTreeDateSorter sorter = new TagTreeDateSorter(parent);
            // Rome (2008) compares after Paris (2007) even though Rome has the smaller Offset, so
            // dates decide here.
            Assert.Equal(1, sorter.Compare(later, earlier));
            // A node whose Tag is not an IImageTag, here a string, compares as equal.
            Assert.Equal(0, sorter.Compare(later, untagged));
            // The node just added has no Tag at all, and it compares as equal when it is the left
            // side too.
            Assert.Equal(0, sorter.Compare(parent.Nodes.Add("None"), earlier));
        }

        [Fact]
        public void DraggingAtTheTagTreesBottomScrollsToItsLastPosition()
        {
            List<IImageTag> tags = new List<IImageTag>();
            for (int i = 0; i < 30; i++)
            {
                // Names run from "Tag 100" to "Tag 129", all with the same number of digits, so
                // name order matches number order.
                tags.Add(new TestTag(i + 1, "Tag " + (i + 100), 0));
            }
            using (Form form = new Form())
            using (MyPhotoIndex.Controls.TreeView tree = new MyPhotoIndex.Controls.TreeView())
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(100, 100);
                tree.Dock = DockStyle.Fill;
                form.Controls.Add(tree);
                // The form is shown before loading, so the tree has a handle and a real height,
                // and 30 tags can overflow it.
                form.Show();
                tree.Load(new TestTagCollection(tags.ToArray()));
                int maximum = ((MyPhotoIndexScrollBar)Field(tree, "myPhotoIndexScrollBar1")).Maximum;
                // A Maximum above 1 proves the tags do not fit, so there is room to scroll.
                Assert.True(maximum > 1);
                // Starting one short of Maximum, a single step down should land exactly on it.
                tree.ScrollOffset = maximum - 1;

                // The cursor is placed 20 pixels in and 5 pixels above the tree's bottom edge, the
                // position a drag near the bottom would have.
                Cursor.Position = tree.PointToScreen(new Point(20, tree.Height - 5));
                // DragScroll is private and takes one argument, so it is called by reflection with
                // null.
                typeof(MyPhotoIndex.Controls.TreeView).GetMethod("DragScroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(tree, new object[] { null });
                // The step moves from Maximum - 1 to Maximum, the tree's last position.
                Assert.Equal(maximum, tree.ScrollOffset);
            }
        }

        /// <summary>
        /// The date popup is laid out once the box has a parent, also when its place and size were
        /// set before: the calendars side by side and the Ok button inside the popup.
        /// </summary>
        [Fact]
        public void TheDatePopupIsLaidOutForItsOwnSize()
        {
            using (Form form = new Form())
            using (AutoCompleteTextBox box = new AutoCompleteTextBox())
            {
                // Location and size are set while the box has no parent, so the layout must still
                // be right once it gets one.
                box.Location = new Point(10, 10);
                box.Size = new Size(120, 20);
                form.Controls.Add(box);
                // The popup and its controls are read by their member names. The popup's size is
                // the one the box gave it, since the popup is never shown.
                Form popup = (Form)Field(box, "m_helperForm");
                Control from = (Control)Field(box, "m_datePickerFrom");
                Control to = (Control)Field(box, "m_datePickerTo");
                Control ok = (Control)Field(box, "m_helperButton");
                Assert.Equal(190, popup.Height);
                // The bounds and size in the message show the actual layout when the check fails.
                Assert.True(to.Left >= from.Right && to.Right <= popup.Width, to.Bounds + " " + popup.Size);
                Assert.True(ok.Bottom <= popup.Height && ok.Right <= popup.Width, ok.Bounds + " " + popup.Size);
            }
        }

        [Fact]
        public void TheProgressWindowMayBeDisposedAgainAfterItClosed()
        {
            AsyncProgressForm progress = new AsyncProgressForm(null, "Upgrading", null, 2);
            // One Increment runs before disposal, so the window has done some work before it is
            // disposed.
            progress.Increment("First");
            progress.Dispose();
            // The second Dispose must not throw, since any exception fails the test.
            progress.Dispose();
            Assert.True(progress.IsDisposed);
        }

        /// <summary>
        /// Keeps the images in the order their ids were given. Its indexer looks an image up by Id,
        /// not by position, and gives null for an unknown id.
        /// </summary>
        private class TestImageCollection : IImageCollection
        {
            private List<IImageData> m_images = new List<IImageData>();

            public TestImageCollection(params int[] ids)
            {
                foreach (int id in ids)
                {
                    m_images.Add(new TestImageData(id));
                }
            }

            public event EventHandler<EventArgs> ImageCollectionLoadedEvent;

            public IImageData this[int imageId]
            {
                get { return m_images.Find(image => image.Id == imageId); }
            }

            public int Count
            {
                get { return m_images.Count; }
            }

            public void Remove(int imageId) { Remove(imageId, false); }
            /// <summary>
            /// deleteFromMedia is ignored. An unknown id looks up null, and removing null removes
            /// nothing.
            /// </summary>
            public void Remove(int imageId, bool deleteFromMedia) { m_images.Remove(this[imageId]); }
            public IEnumerator<IImageData> GetEnumerator() { return m_images.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Dispose() { }
        }

        /// <summary>
        /// An image with a red 40x30 thumbnail; the rest of IImageData is not used by the viewer.
        /// </summary>
        private class TestImageData : IImageData
        {
            /// <summary>
            /// Each image gets its own 40x30 bitmap, which the constructor fills with red.
            /// </summary>
            private Image m_thumbnail = new Bitmap(40, 30);

            public TestImageData(int id)
            {
                Id = id;
                using (Graphics graphics = Graphics.FromImage(m_thumbnail))
                {
                    graphics.Clear(Color.Red);
                }
            }

            public event EventHandler ImageDataChangedEvent;
            public void InvokeChangedEvent() { }
            public int Id { get; set; }
            /// <summary>
            /// Each image locks on itself.
            /// </summary>
            public object SyncLock { get { return this; } }
            public string ImportBatchNumber { get; set; }
            public DateTime DateTaken { get; set; }
            public DateTime DateDigitized { get; set; }
            public Image Thumbnail { get { return m_thumbnail; } set { m_thumbnail = value; } }
            public int ThumbnailReferences { get; set; }
            public string FileName { get; set; }
            public string FileExtention { get { return ".jpg"; } }
            public IImageFormatProvider FormatProvider { get { return null; } }
            public Size ImageSize { get; set; }
            public Size ThumbnailSize { get; set; }
            public ImageLinkStatus LinkStatus { get; set; }
            public string Comment { get; set; }
            /// <summary>
            /// Each call returns a new empty array, so the image has no tags and TagExists is
            /// always false.
            /// </summary>
            public int[] Tags { get { return new int[0]; } }
            /// <summary>
            /// Members that throw NotSupportedException make a test fail if a control ever calls
            /// them.
            /// </summary>
            public void AddTags(int[] tagIds) { throw new NotSupportedException(); }
            public void RemoveTag(int tagId) { throw new NotSupportedException(); }
            public void ClearTags() { throw new NotSupportedException(); }
            public bool TagExists(int tagId) { return false; }
            public int[] Categories { get { return new int[0]; } }
            public void AddCategories(int[] categoryIds) { throw new NotSupportedException(); }
            public void RemoveCategory(int categoryId) { throw new NotSupportedException(); }
            public void ClearCategories() { throw new NotSupportedException(); }
            public bool CategoryExists(int categoryId) { return false; }
            public DateTime LastModified { get; set; }
            public string FileSignature { get; set; }
            public int VersionParentId { get; set; }
            public DateTime VersionDate { get; set; }
            public int VersionsCount { get; set; }
            public string SourceLabel { get; set; }
            public int Rating { get; set; }
            public bool IsVideo { get { return false; } }
            public bool CanRotate { get { return true; } }
            public bool Encrypted { get { return false; } }
            public string CameraMaker { get { return null; } }
            public string CameraModel { get { return null; } }
            public string SoftwareUsed { get { return null; } }
            public float Aperture { get { return 0; } }
            public string ExposureTime { get { return null; } }
            public CameraExposureProgram ExposureProgram { get { return default(CameraExposureProgram); } }
            public int IsoSpeed { get { return 0; } }
            public int ExposureCompensation { get { return 0; } }
            public CameraMeteringMode MeteringMode { get { return default(CameraMeteringMode); } }
            public ImageLightSource LightSource { get { return default(ImageLightSource); } }
            public CameraFlashStatus FlashStatus { get { return default(CameraFlashStatus); } }
            public float FocalLength { get { return 0; } }
            public void Rotate(RotateFlipType rotationType) { throw new NotSupportedException(); }
            public void Delete(bool deleteFromDisk, bool sendToRecycleBin) { throw new NotSupportedException(); }
            public void Update(bool updateExif, bool updateThumbnail) { throw new NotSupportedException(); }
            public void LoadImage(Size requestedSize, ImageLoadDelegate imageLoadDelegate) { throw new NotSupportedException(); }
            public Image CreateThumbnail(Size size) { throw new NotSupportedException(); }
            public void Dispose() { }
        }

        /// <summary>
        /// The constructor sets only Id, Name and Offset. Parent and IsRoot stay unset, and adding
        /// to ChildTags does not set the child's Parent.
        /// </summary>
        private class TestTag : IImageTag
        {
            private List<IImageTag> m_childTags = new List<IImageTag>();

            public TestTag(int id, string name, int offset)
            {
                Id = id;
                Name = name;
                Offset = offset;
            }

            public int Offset { get; set; }
            public IImageTag Parent { get; set; }
            public bool IsRoot { get; set; }
            public int Id { get; set; }
            public string Name { get; set; }
            public bool IsNameValid(string value) { return true; }
            public string Description { get; set; }
            public Image Thumbnail { get; set; }
            public List<IImageTag> ChildTags { get { return m_childTags; } }
            /// <summary>
            /// Path is just the Name, with no parent prefix.
            /// </summary>
            public string Path { get { return Name; } }
            public DateTime ReferenceDate { get; set; }
        }

        /// <summary>
        /// Tags is the list as given, in the given order. Creating, saving or removing a tag throws
        /// NotSupportedException, so the tree tests must only read.
        /// </summary>
        private class TestTagCollection : IImageTagCollection
        {
            private List<IImageTag> m_tags;

            public TestTagCollection(params IImageTag[] tags)
            {
                m_tags = new List<IImageTag>(tags);
            }

            public List<IImageTag> Tags { get { return m_tags; } }
            /// <summary>
            /// Only the top-level tags are searched, so a child tag's id gives null.
            /// </summary>
            public IImageTag GetTag(int tagId) { return m_tags.Find(tag => tag.Id == tagId); }
            public IImageTag Create(IImageTag parent, string name) { throw new NotSupportedException(); }
            public void SaveTag(IImageTag tag) { throw new NotSupportedException(); }
            public void RemoveTag(IImageTag tag) { throw new NotSupportedException(); }
        }
    }
}
