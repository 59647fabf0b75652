/*
 * Tests the image bank against a fresh catalogue that the constructor builds. The constructor
 * creates and connects the database, loads the tag singleton, creates a root tag and inserts three
 * picture rows, recording each row's id by file name. The tests load Storage and filter it, change
 * an image's tags, categories, comment and rating and reload to see the changes kept, rename and
 * remove tags, and run the file-status scan. Storage and the tag collection are singletons that
 * every test shares; Dispose calls CloseImageBank before it deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.ImageBank.Query;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins.DataProviders;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The image bank (Storage and the tag, category collections) on a new catalogue of three
    /// pictures in a temp folder: a (2007, batch1, tagged Places), b (2007, batch1), c (2008,
    /// batch2).
    /// </summary>
    public class ImageBankTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "imagebank-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Maps each file name without extension (a, b, c) to the id the database assigned on
        /// insert.
        /// </summary>
        private readonly Dictionary<string, int> m_ids = new Dictionary<string, int>();
        private readonly IImageTag m_places;

        private Storage Storage
        {
            get { return Singleton<Storage>.Instance; }
        }

        public ImageBankTests()
        {
            Directory.CreateDirectory(m_folder);
            string dbPath = Path.Combine(m_folder, "index.db");
            DataAccessProvider.CreateIndexDb(dbPath);
            // The connection must succeed before the tag load and the inserts below can use the
            // catalogue.
            Assert.True(DataAccessProvider.Instance.Connect(dbPath));

            // The tag collection is loaded from this catalogue before Create, so the new tag joins
            // it.
            Singleton<ImageTagCollection>.Instance.Load(DataAccessProvider.Instance);
            // A null parent makes Places a root tag; the tag test later finds it among the
            // top-level Tags of a reloaded collection.
            m_places = Singleton<ImageTagCollection>.Instance.Create(null, "Places");

            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            // The tag column holds tag ids as text; only a is tagged, and b and c get null.
            AddImage(images, "a", new DateTime(2007, 1, 10), "batch1", m_places.Id.ToString());
            AddImage(images, "b", new DateTime(2007, 2, 10), "batch1", null);
            AddImage(images, "c", new DateTime(2008, 3, 10), "batch2", null);
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);
            foreach (DataRow row in images.Rows)
            {
                // Ids are read from the rows after the update, so UpdateDataTable must fill in
                // each row's Id column.
                m_ids.Add(Path.GetFileNameWithoutExtension((string)row["FullPath"]), (int)row["Id"]);
            }
        }

        private void AddImage(DataTable images, string name, DateTime dateTaken, string batch, string tags)
        {
            DataRow row = AddPicture(images, Path.Combine(m_folder, name + ".jpg"));
            row["DateTaken"] = dateTaken;
            row["ImportBatch"] = batch;
            row["ImageTags"] = tags;
        }

        public void Dispose()
        {
            CloseImageBank();
            Directory.Delete(m_folder, true);
        }

        private string[] Shown()
        {
            List<string> names = new List<string>();
            foreach (IImageData imageData in Storage)
            {
                // Names without extension are sorted, so the assertions do not depend on Storage's
                // order.
                names.Add(Path.GetFileNameWithoutExtension(imageData.FileName));
            }
            names.Sort();
            return names.ToArray();
        }

        [Fact]
        public void ImagesLoadAndFilterByTagUntaggedDatesAndImportBatch()
        {
            int maximum = 0;
            int progress = 0;
            int loaded = 0;
            // Keeps only the values of the last progress event.
            EventHandler<ImageCollectionProgressEventArgs> progressHandler = delegate(object sender, ImageCollectionProgressEventArgs e) { maximum = e.Maximum; progress = e.Value; };
            EventHandler<EventArgs> loadedHandler = delegate(object sender, EventArgs e) { loaded++; };
            Storage.ImageCollectionProgressEvent += progressHandler;
            Storage.ImageCollectionLoadedEvent += loadedHandler;
            // The progress handler is removed right after the load, while the loaded handler stays
            // attached through the filters below.
            Storage.LoadImageList();
            Storage.ImageCollectionProgressEvent -= progressHandler;
            // The last progress event reports 3 of 3.
            Assert.Equal(3, maximum);
            Assert.Equal(3, progress);
            Assert.Equal(3, Storage.Count);
            Assert.Equal(new string[] { "a", "b", "c" }, Shown());
            Assert.Equal(m_ids["b"], Storage.FindByPath(Path.Combine(m_folder, "b.jpg")).Id);
            Assert.Equal(new DateTime(2008, 3, 10), Storage[m_ids["c"]].DateTaken);

            // The tag filter keeps only a, the one image tagged Places.
            Storage.Filter(new QueryParameter[] { new TagsQueryParameter(new int[] { m_places.Id }) });
            Assert.Equal(new string[] { "a" }, Shown());
            Storage.Filter(new QueryParameter[] { new UnTaggedQueryParameter() });
            Assert.Equal(new string[] { "b", "c" }, Shown());
            // A range over 2007 keeps a (January 10) and b (February 10) and drops c (2008).
            Storage.Filter(new QueryParameter[] { new DateRangeQueryParameter(new DateTime(2007, 1, 1), new DateTime(2007, 12, 31)) });
            Assert.Equal(new string[] { "a", "b" }, Shown());
            Storage.Filter(new QueryParameter[] { new ImageBatchQueryParameter("batch2") });
            Assert.Equal(new string[] { "c" }, Shown());
            // Two parameters must all hold: batch1 gives a and b, and the untagged condition drops
            // a, leaving b.
            Storage.Filter(new QueryParameter[] { new ImageBatchQueryParameter("batch1"), new UnTaggedQueryParameter() });
            Assert.Equal(new string[] { "b" }, Shown());
            Storage.ImageCollectionLoadedEvent -= loadedHandler;
            // Six loaded events: one from LoadImageList and one from each of the five Filter
            // calls.
            Assert.Equal(6, loaded);
        }

        [Fact]
        public void ImageChangesAndCategoriesAreThereAfterAReload()
        {
            Singleton<ImageCategoryCollection>.Instance.Load(DataAccessProvider.Instance);
            // Saved twice, once as new and once after its description changes; the reload below
            // must find a single category with the second description.
            ImageCategory family = new ImageCategory(2, "Family", 3);
            Singleton<ImageCategoryCollection>.Instance.Save(family);
            family.Description = "Friends";
            Singleton<ImageCategoryCollection>.Instance.Save(family);

            Storage.LoadImageList();
            IImageData b = Storage[m_ids["b"]];
            b.AddTags(new int[] { m_places.Id });
            b.AddCategories(new int[] { 2 });
            b.Comment = "at the sea";
            b.Rating = 4;
            b.Update(false, false);

            // Reloading from the catalogue shows the Update call wrote the tags, categories,
            // comment and rating.
            Storage.LoadImageList();
            b = Storage[m_ids["b"]];
            Assert.Equal(new int[] { m_places.Id }, b.Tags);
            Assert.Equal(new int[] { 2 }, b.Categories);
            Assert.Equal("at the sea", b.Comment);
            Assert.Equal(4, b.Rating);

            // A separate collection, not the singleton, so the values come from the database and
            // not from memory.
            ImageCategoryCollection categories = new ImageCategoryCollection();
            categories.Load(DataAccessProvider.Instance);
            IImageCategory category = Assert.Single(categories);
            Assert.Equal("Friends", category.Description);
            Assert.Equal(3, category.ColorIndex);
        }

        [Fact]
        public void TagIsCreatedRenamedAndRemovedWithItsChildrenAndFromItsImages()
        {
            ImageTagCollection tags = Singleton<ImageTagCollection>.Instance;
            // Beach is created under Places, so it is a child and does not appear among the
            // top-level Tags.
            IImageTag beach = tags.Create(m_places, "Beach");
            Assert.Same(beach, tags.GetTag(beach.Id));
            beach.Name = "Shore";
            tags.SaveTag(beach);

            ImageTagCollection reloaded = new ImageTagCollection();
            reloaded.Load(DataAccessProvider.Instance);
            Assert.Equal("Places", Assert.Single(reloaded.Tags).Name);
            // A child's Path joins the names with a backslash and shows the rename.
            Assert.Equal(@"Places\Shore", reloaded.GetTag(beach.Id).Path);

            // Storage is loaded before the removal; the reload at the end shows that a lost the
            // removed tag in the catalogue as well.
            Storage.LoadImageList();
            tags.RemoveTag(m_places);
            // Removing the root also removes its child: both collections end up empty, and GetTag
            // returns null for the child's id.
            Assert.Empty(tags.Tags);
            reloaded.Load(DataAccessProvider.Instance);
            Assert.Empty(reloaded.Tags);
            Assert.Null(reloaded.GetTag(beach.Id));
            Storage.LoadImageList();
            Assert.Empty(Storage[m_ids["a"]].Tags);
        }

        [Fact]
        public void ChangedFileUpdatesLastModifiedAndDeletedFileIsAbsent()
        {
            Storage.LoadImageList();
            // c's thumbnail is read before its file is deleted below.
            Assert.NotNull(Storage[m_ids["c"]].Thumbnail);
            DateTime changed = new DateTime(2009, 5, 6, 7, 8, 9);
            File.SetLastWriteTime(Path.Combine(m_folder, "a.jpg"), changed);
            File.Delete(Path.Combine(m_folder, "c.jpg"));

            // a's file now has a new write time and c's file is gone before the scan starts.
            new ImageChangeNotificationHandler().UpdateStorageImageFilesStatus();
            // The scan runs on a pool thread; the image is written to the catalogue last.
            for (int i = 0; i < 100 && !changed.Equals(DataAccessProvider.Instance.GetColumnValue(m_ids["a"], ImageDataSourceColumnId.LastUpdated)); i++)
            {
                Thread.Sleep(100);
            }
            // The loop allows at most 100 waits of 100 ms, about 10 seconds, for the scan before
            // these asserts run.
            Assert.Equal(ImageLinkStatus.Absent, Storage[m_ids["c"]].LinkStatus);
            Assert.Equal(changed, Storage[m_ids["a"]].LastModified);

            Storage.LoadImageList();
            Assert.Equal(changed, Storage[m_ids["a"]].LastModified);
            // After the reload, a's new date comes back from the catalogue, and c still has a
            // thumbnail although its file is gone.
            Assert.NotNull(Storage[m_ids["c"]].Thumbnail);
        }
    }
}
