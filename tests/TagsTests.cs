/*
 * Drives tag and category handling through the main window's private methods and menu items, then
 * checks both the tag tree on screen and what the database holds. Each test starts WithMainWindow
 * on a new catalogue with pictures a, b and c, whose ids are in m_ids. Call invokes private
 * methods by name, and TreeNodes flattens the tag tree. Stored state is checked by loading a fresh
 * ImageTagCollection or ImageCategoryCollection from DataAccessProvider.Instance, or by reloading
 * Storage's image list, so a value held only in memory does not pass. The sort test opens the
 * window twice to show that the order survives a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Tagging;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The tag tree, tags and categories of the main window, on a catalogue of three pictures.
    /// </summary>
    public class TagsTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "tags-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Ids of the three pictures in the order they were added, set in the constructor.
        /// </summary>
        private readonly List<int> m_ids;

        public TagsTests()
        {
            NewCatalogue(m_folder);
            m_ids = AddPictures(m_folder, "a", "b", "c");
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void ATagIsMadeRenamedAndRemovedWithTheTagsUnderIt()
        {
            WithMainWindow(delegate(Form main)
            {
                // A null parent makes a top-level tag; passing places as the parent makes Beach
                // its child.
                IImageTag places = (IImageTag)Call(main, "CreateTag", null, "Places");
                IImageTag beach = (IImageTag)Call(main, "CreateTag", places, "Beach");
                Call(main, "SetTagName", beach, "Shore");
                // A path joins the parent and child names with a backslash, and the renamed
                // child's path follows its new name.
                Assert.Equal(new[] { "Places", "Places\\Shore" }, TreeNodes(main).Select(node => ((IImageTag)node.Tag).Path));
                Assert.Equal("Shore", StoredTags().GetTag(beach.Id).Name);
                // Tagging an image with the child lets the deletion below show that removing the
                // parent also strips its sub-tags from images.
                Singleton<Storage>.Instance[m_ids[0]].AddTags(new[] { beach.Id });

                Call(main, "DeleteTag", places);
                Assert.Empty(TreeNodes(main));
                Assert.Empty(StoredTags().Tags);
                Assert.Empty(Singleton<Storage>.Instance[m_ids[0]].Tags);
            });
        }

        [Fact]
        public void SubTagsSortedByNameAndByDateKeepTheirOrderAfterARestart()
        {
            WithMainWindow(delegate(Form main)
            {
                IImageTag places = (IImageTag)Call(main, "CreateTag", null, "Places");
                // Dates run in a different order from the names: by name the order is Beach, Lake,
                // Museum, Zoo; by date it is Zoo (2005), Beach (2010), Museum (2015), Lake (2024).
                int[] years = { 2005, 2010, 2015, 2024 };
                string[] names = { "Zoo", "Beach", "Museum", "Lake" };
                for (int i = 0; i < names.Length; i++)
                {
                    IImageTag tag = (IImageTag)Call(main, "CreateTag", places, names[i]);
                    tag.ReferenceDate = new DateTime(years[i], 1, 1);
                    // Saving each tag stores its reference date, which the date sort reads.
                    Singleton<ImageTagCollection>.Instance.SaveTag(tag);
                }
                SortSubTags(main, "Places", "sortAlphaToolStripMenuItem");
                Assert.Equal(new[] { "Beach", "Lake", "Museum", "Zoo" }, SubTagNames(main, "Places"));
            });

            // A second window loads the tree again from the catalogue, so the alphabetical order
            // seen here is the stored one.
            WithMainWindow(delegate(Form main)
            {
                Assert.Equal(new[] { "Beach", "Lake", "Museum", "Zoo" }, SubTagNames(main, "Places"));
                SortSubTags(main, "Places", "SortByTagDatetoolStripMenuItem");
                Assert.Equal(new[] { "Zoo", "Beach", "Museum", "Lake" }, SubTagNames(main, "Places"));
            });

            IImageTag stored = StoredTags().Tags[0];
            Assert.Equal(new[] { "Zoo", "Beach", "Museum", "Lake" }, stored.ChildTags.Select(tag => tag.Name));
            // Offsets 0 to 3 are the stored positions of the children after the date sort.
            Assert.Equal(new[] { 0, 1, 2, 3 }, stored.ChildTags.Select(tag => tag.Offset));
        }

        [Fact]
        public void AFolderAndAnAddedTagNameTagTheirImagesWithTheTopLevelTagOfThatName()
        {
            WithMainWindow(delegate(Form main)
            {
                IImageTag family = (IImageTag)Call(main, "CreateTag", null, "Family");
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                grid.SelectImage(m_ids[1], true);
                // The name is typed in lower case with spaces around it, yet picture b is expected
                // to get the existing Family tag, as the test name says for a top-level tag of
                // that name.
                Answer(delegate(Form dialog) { ((TextBox)Field(dialog, "m_nameTextBox")).Text = " family "; });
                ((ToolStripItem)Field(main, "addTagToolStripMenuItem")).PerformClick();

                Call(main, "LoadFolders");
                MyPhotoIndex.Controls.TreeView folders = (MyPhotoIndex.Controls.TreeView)Field(main, "treeView1");
                // The first folder node is the catalogue folder, so creating a tag from it is
                // expected to tag every picture there with a tag named after the folder.
                folders.SelectedNode = folders.Nodes[0];
                ((ToolStripItem)Field(main, "createTagToolStripMenuItem")).PerformClick();

                IImageTag folderTag = Singleton<ImageTagCollection>.Instance.Tags.Single(tag => tag.Name == Path.GetFileName(m_folder));
                Assert.Equal(new[] { "Family", folderTag.Name }, TreeNodes(main).Select(node => node.Text).OrderBy(name => name));
                Singleton<Storage>.Instance.LoadImageList();
                // Family was added to b before the folder tag, so b's tags are expected in that
                // order; c has only the folder tag.
                Assert.Equal(new[] { family.Id, folderTag.Id }, Singleton<Storage>.Instance[m_ids[1]].Tags);
                Assert.Equal(new[] { folderTag.Id }, Singleton<Storage>.Instance[m_ids[2]].Tags);
            });
        }

        [Fact]
        public void TheCheckedTagsGoToTheSelectedImagesByMenuAndByCtrlF2AndTheTagShowsThem()
        {
            WithMainWindow(delegate(Form main)
            {
                IImageTag tag = (IImageTag)Call(main, "CreateTag", null, "Family");
                Call(main, "CreateTag", null, "Work");
                TreeNode node = TreeNodes(main).First(n => n.Text == "Family");
                // Only Family is checked, so only Family is given to the selected images; Work
                // stays unassigned.
                node.Checked = true;
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");

                grid.SelectImage(m_ids[0], true);
                ((ToolStripItem)Field(main, "assignToSelectedImagesToolStripMenuItem")).PerformClick();
                // Deselecting a and selecting c means that Ctrl+F2 below assigns the checked tag
                // to c only.
                grid.SelectImage(m_ids[0], false);
                grid.SelectImage(m_ids[2], true);
                Message message = new Message();
                object[] args = new object[] { message, Keys.Control | Keys.F2 };
                // ProcessCmdKey returns true when it handled the key, here Ctrl+F2.
                Assert.True((bool)main.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args));

                node.Checked = false;
                // A left click on the tag's node is expected to fill the grid with that tag's
                // images: a, tagged by the menu, and c, tagged by the key.
                Call(main, "myPhotoIndexImageTagTreeView1_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                Assert.Equal(new[] { m_ids[0], m_ids[2] }, Ids(grid.ImageList).OrderBy(id => id));
                Singleton<Storage>.Instance.LoadImageList();
                Assert.Equal(new[] { tag.Id }, Singleton<Storage>.Instance[m_ids[2]].Tags);
            });
        }

        [Fact]
        public void UntaggedImagesAreTheOnesWithoutTags()
        {
            WithMainWindow(delegate(Form main)
            {
                IImageTag tag = (IImageTag)Call(main, "CreateTag", null, "Family");
                Singleton<Storage>.Instance[m_ids[1]].AddTags(new[] { tag.Id });
                // Only b has a tag, so the untagged view is expected to list a and c.
                Call(main, "ShowUnTaggedImages");
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                Assert.Equal(new[] { m_ids[0], m_ids[2] }, Ids(grid.ImageList).OrderBy(id => id));
            });
        }

        [Fact]
        public void ACategoryOfAnImageAndANewCategoryNameAreKept()
        {
            WithMainWindow(delegate(Form main)
            {
                MyPhotoIndexThumbnailViewer grid = (MyPhotoIndexThumbnailViewer)Field(main, "photoThumbViewer1");
                grid.SelectImage(m_ids[1], true);
                // The menu is built for the selected image b, and its first item is the first
                // category, Red.
                Call(main, "BuildCategoriesMenu");
                ContextMenuStrip menu = (ContextMenuStrip)Field(main, "categoriesContextMenuStrip");
                Assert.Equal("Red", menu.Items[0].Text);
                // Clicking the third item is expected to give b category 2, which reloading the
                // image list confirms from storage.
                menu.Items[2].PerformClick();
                Singleton<Storage>.Instance.LoadImageList();
                Assert.Equal(new[] { 2 }, Singleton<Storage>.Instance[m_ids[1]].Categories);

                Form form = (Form)Activator.CreateInstance(Program.GetType("MyPhotoIndex.EditImageCategoriesForm"), Field(main, "m_categoryColorsImageList"), Singleton<ImageCategoryCollection>.Instance);
                form.Show();
                ListView list = (ListView)Field(form, "categoriesListView");
                // The first edit has spaces around the name and is expected to be saved trimmed.
                // The second edit is only spaces and is expected to leave Holidays in place.
                Call(form, "categoriesListView_AfterLabelEdit", list, new LabelEditEventArgs(2, " Holidays "));
                Call(form, "categoriesListView_AfterLabelEdit", list, new LabelEditEventArgs(2, "  "));
                form.Dispose();
                // A new collection loaded from the database shows what was saved, not the
                // in-memory collection that the form edited.
                ImageCategoryCollection stored = new ImageCategoryCollection();
                stored.Load(DataAccessProvider.Instance);
                Assert.Equal("Holidays", stored.ElementAt(2).Description);
            });
        }

        [Fact]
        public void KeyboardMappingsAreReadBackAsSaved()
        {
            // Settings, from TestProgram, is reached by reflection; the first mapping's shortcut
            // is changed to Ctrl+F3 and saved.
            object mappings = Settings.GetType().GetProperty("KeyboardMappings").GetValue(Settings, null);
            System.Collections.IList list = (System.Collections.IList)mappings.GetType().GetProperty("Mappings").GetValue(mappings, null);
            list[0].GetType().GetProperty("Shortcut").SetValue(list[0], (int)(Keys.Control | Keys.F3), null);
            Settings.GetType().GetMethod("Save").Invoke(Settings, null);

            // After ResetSettings the mappings are read again, and they are expected to hold one
            // mapping with the saved shortcut.
            ResetSettings();
            mappings = Settings.GetType().GetProperty("KeyboardMappings").GetValue(Settings, null);
            list = (System.Collections.IList)mappings.GetType().GetProperty("Mappings").GetValue(mappings, null);
            Assert.Equal(1, list.Count);
            Assert.Equal((int)(Keys.Control | Keys.F3), list[0].GetType().GetProperty("Shortcut").GetValue(list[0], null));
        }

        /// <summary>
        /// Clicks the tag tree menu's item as opened on the tag.
        /// </summary>
        private static void SortSubTags(Form main, string tagName, string itemName)
        {
            // The sort items act on the node kept in m_tagTreeContextNode, so that field is set to
            // the named tag's node before the click.
            main.GetType().GetField("m_tagTreeContextNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, TreeNodes(main).First(node => node.Text == tagName));
            ((ToolStripItem)Field(main, itemName)).PerformClick();
        }

        private static IEnumerable<string> SubTagNames(Form main, string tagName)
        {
            return TreeNodes(main).First(node => node.Text == tagName).Nodes.Cast<TreeNode>().Select(node => node.Text);
        }

        private static ImageTagCollection StoredTags()
        {
            ImageTagCollection tags = new ImageTagCollection();
            tags.Load(DataAccessProvider.Instance);
            return tags;
        }

        private static List<TreeNode> TreeNodes(Form main)
        {
            // Walks the tree with a stack of node collections, so nodes at every depth are
            // included. A parent always comes before its children, but sibling subtrees are not
            // listed in plain top-down order.
            List<TreeNode> nodes = new List<TreeNode>();
            Stack<TreeNodeCollection> pending = new Stack<TreeNodeCollection>();
            pending.Push(((MyPhotoIndex.Controls.TreeView)Field(main, "myPhotoIndexImageTagTreeView1")).Nodes);
            while (pending.Count > 0)
            {
                foreach (TreeNode node in pending.Pop())
                {
                    nodes.Add(node);
                    pending.Push(node.Nodes);
                }
            }
            return nodes;
        }

        private static object Call(object owner, string name, params object[] args)
        {
            // GetMethod by name alone throws if the method is overloaded, and only non-public
            // instance methods are searched.
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }
    }
}
