/*
 * Runs the catalogue database layer end to end on an empty catalogue. Each test instance gets its
 * own folder under the temp path, creates an index database there with
 * DataAccessProvider.CreateIndexDb, and connects an MSAccessDataProvider to it. Tests write rows
 * through UpdateDataTable and read them back through the provider's query methods, checking the
 * ids the database assigns. Dispose closes the provider before it deletes the folder, because the
 * database file lives inside that folder.
 */
using System;
using System.Data;
using System.IO;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.Plugins.DataProviders;
using Xunit;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The catalogue database through MSAccessDataProvider, on a new catalogue in a temp folder.
    /// </summary>
    public class DataAccessTests : IDisposable
    {
        /// <summary>
        /// The N format gives 32 hex digits with no dashes, so each test instance gets a folder of
        /// its own.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "catalogue-" + Guid.NewGuid().ToString("N"));
        private readonly MSAccessDataProvider m_provider = new MSAccessDataProvider();

        public DataAccessTests()
        {
            Directory.CreateDirectory(m_folder);
            string dbPath = Path.Combine(m_folder, "index.db");
            // Connect returns false, rather than throwing, while the file does not exist yet. The
            // assertion pins that behaviour down before the database is created.
            Assert.False(m_provider.Connect(dbPath));
            DataAccessProvider.CreateIndexDb(dbPath);
            Assert.True(m_provider.Connect(dbPath));
        }

        public void Dispose()
        {
            // The provider is disposed before the recursive delete, so its connection is let go
            // before the folder that holds the database file is removed.
            m_provider.Dispose();
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void ImagesAreWrittenListedReadUpdatedAndRemoved()
        {
            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            DataRow row = images.NewRow();
            row["FullPath"] = "/photos/a.jpg";
            row["SourceLabel"] = "scanner";
            images.Rows.Add(row);
            // After the insert, the row holds the id that the database assigned, and the next line
            // reads it. A positive value shows that it is no longer the negative id a new row
            // starts with.
            m_provider.UpdateDataTable(images, false, true);
            int id = (int)row["Id"];
            Assert.True(id > 0);
            Assert.Equal(1, m_provider.GetImageListSize());

            // With one row written, exactly one Read succeeds. Column 0 is read by position as Id
            // and column 2 as FullPath, while SourceLabel is read by name.
            using (var reader = m_provider.GetPhotoIndexData())
            {
                Assert.True(reader.Read());
                Assert.Equal(id, reader.GetInt32(0));
                Assert.Equal("/photos/a.jpg", reader.GetString(2));
                Assert.Equal("scanner", reader["SourceLabel"]);
                Assert.False(reader.Read());
            }
            Assert.Equal("/photos/a.jpg", m_provider.GetColumnValue(id, ImageDataSourceColumnId.FullPath));

            DateTime taken = new DateTime(2007, 5, 6, 7, 8, 9);
            // The two arrays pair by index: DateTaken gets taken, Rating gets 4 and FullPath gets
            // null. The null is stored as a database null and comes back as DBNull.Value below.
            m_provider.UpdateImageData(id,
                new ImageDataSourceColumnId[] { ImageDataSourceColumnId.DateTaken, ImageDataSourceColumnId.Rating, ImageDataSourceColumnId.FullPath },
                new object[] { taken, 4, null });
            // The single-column overload sets LastUpdated on its own. It is a day later than taken
            // so that the two values can be told apart when read back.
            m_provider.UpdateImageData(id, ImageDataSourceColumnId.LastUpdated, taken.AddDays(1));
            Assert.Equal(taken, m_provider.GetColumnValue(id, ImageDataSourceColumnId.DateTaken));
            Assert.Equal(taken.AddDays(1), m_provider.GetColumnValue(id, ImageDataSourceColumnId.LastUpdated));
            Assert.Equal(4, m_provider.GetColumnValue(id, ImageDataSourceColumnId.Rating));
            Assert.Equal(DBNull.Value, m_provider.GetColumnValue(id, ImageDataSourceColumnId.FullPath));

            m_provider.RemoveImage(id);
            Assert.Equal(0, m_provider.GetImageListSize());
        }

        [Fact]
        public void TagsCategoriesAndSavedQueriesAreWrittenBackWithTheirNewIds()
        {
            DataTable tags = m_provider.GetImageTags();
            // Tag rows are filled by position: Id null so the database assigns it, two numbers,
            // the name, a null, the Thambnail bytes, the keyword, a null and ReferenceDate. The
            // second row leaves out its last two values, and they are read back as DBNull.
            tags.Rows.Add(null, 0, 1, "Places", null, new byte[] { 1, 2 }, "places", null, new DateTime(2007, 1, 1));
            tags.Rows.Add(null, 0, 0, "People", null, null, "people");
            m_provider.UpdateDataTable(tags, false, true);
            int placesId = (int)tags.Rows[0]["Id"];
            Assert.True(placesId > 0);
            // Ids are consecutive: if Places gets n, People gets n + 1.
            Assert.Equal(placesId + 1, tags.Rows[1]["Id"]);

            // Read back, People comes first and Places second, so the rows below are indexed in
            // that order and not in insertion order.
            DataTable tagsRead = m_provider.GetImageTags();
            Assert.Equal(new object[] { placesId + 1, 0, 0, "People", DBNull.Value, DBNull.Value, "people", DBNull.Value, DBNull.Value }, tagsRead.Rows[0].ItemArray);
            Assert.Equal(new byte[] { 1, 2 }, tagsRead.Rows[1]["Thambnail"]);
            Assert.Equal(new DateTime(2007, 1, 1), tagsRead.Rows[1]["ReferenceDate"]);

            // A keyword is unique: with continueOnError the failed row keeps its own id and the next is written.
            DataRow twin = tags.Rows.Add(null, 0, 2, "Places again", null, null, "places");
            DataRow beach = tags.Rows.Add(null, 0, 3, "Beach", null, null, "beach");
            m_provider.UpdateDataTable(tags, true, true);
            Assert.True(twin.HasErrors);
            // The failed row keeps a negative id, so it cannot be mistaken for one the database
            // assigned. Beach gets placesId + 2, which shows that the failed insert used up no id.
            Assert.True((int)twin["Id"] < 0);
            Assert.Equal(placesId + 2, beach["Id"]);

            DataTable categories = m_provider.GetImageCategories();
            // Categories carry the Id given here, 3, and are written with the two-argument
            // overload. The second write sends the changed Description as an update of that same
            // row, so a single row 3, Friends, 5 is read back.
            categories.Rows.Add(3, "Family", 5);
            m_provider.UpdateDataTable(categories, false);
            categories.Rows[0]["Description"] = "Friends";
            m_provider.UpdateDataTable(categories, false);
            Assert.Equal(new object[] { 3, "Friends", 5 }, m_provider.GetImageCategories().Rows[0].ItemArray);

            DataTable queries = m_provider.GetSavedQueries();
            queries.Rows.Add(null, "<query/>");
            m_provider.UpdateDataTable(queries, false, true);
            // The id written back into the in-memory row must match the one read fresh from the
            // database.
            Assert.Equal(new object[] { queries.Rows[0]["Id"], "<query/>" }, m_provider.GetSavedQueries().Rows[0].ItemArray);
            Assert.True((int)queries.Rows[0]["Id"] > 0);
        }

        [Fact]
        public void IndexIdAndVersionAreKeptInTheIndexInfo()
        {
            // A new catalogue starts at version 0.
            Assert.Equal(0, m_provider.GetDbVersionNumber());
            string indexId = m_provider.GetDbIndexId();
            // The index id is 32 characters long. It stays the same across repeated reads and
            // across a version change, so it is stored and not made anew on each read.
            Assert.Equal(32, indexId.Length);
            Assert.Equal(indexId, m_provider.GetDbIndexId());
            m_provider.SetDbVersionNumber(7);
            Assert.Equal(7, m_provider.GetDbVersionNumber());
            Assert.Equal(indexId, m_provider.GetDbIndexId());
            Assert.Equal("Default index", m_provider.GetDbIndexName());
        }

        [Fact]
        public void ConnectFailsWhenTheTablesCanNotBeBroughtUpToDate()
        {
            // An empty file opens as a database, but has no ImageTags table to add columns to.
            string empty = Path.Combine(m_folder, "empty.db");
            File.WriteAllBytes(empty, new byte[0]);
            // ThrowsAny accepts any DbException subclass, so the test does not depend on which
            // driver-specific exception Connect raises.
            Assert.ThrowsAny<System.Data.Common.DbException>(() => m_provider.Connect(empty));
        }
    }
}
