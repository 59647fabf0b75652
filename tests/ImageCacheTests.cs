/*
 * Tests the thumbnail cache file: adding, finding and deleting records, reuse of a freed slot,
 * reopening, upgrading two older layouts, reindexing, ids recorded twice and corrupt headers. Each
 * test works in its own temp folder, which Dispose deletes. Older and hand-made files are written
 * with BinaryWriter, whose Write(int) and Write(long) produce little-endian 4- and 8-byte values,
 * so the offsets in the tests follow from those sizes.
 */
using System;
using System.IO;
using MyPhotoIndex.ImageCache;
using Xunit;

namespace MyPhotoIndex.Tests
{
    public class ImageCacheTests : IDisposable
    {
        private string m_folder = Path.Combine(Path.GetTempPath(), "imagecache-" + Guid.NewGuid().ToString("N"));

        public ImageCacheTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// Fills the bytes counting up from value, wrapping past 255, so each id's contents can be
        /// told apart: Bytes(3, 254) is 254, 255, 0.
        /// </summary>
        private static byte[] Bytes(int length, byte value)
        {
            byte[] data = new byte[length];
            for (int i = 0; i < length; i++)
            {
                data[i] = (byte)(value + i);
            }
            return data;
        }

        [Fact]
        public void StoresFindsDeletesAndReusesASlot()
        {
            string path = Path.Combine(m_folder, "thumbs.icf");
            using (ImageCacheInstance cache = new ImageCacheInstance(path))
            {
                cache.Add(1, Bytes(300, 1));
                cache.Add(2, Bytes(200, 2));
                Assert.Equal(Bytes(300, 1), cache.Find(1));
                // Keeps id 1's record position so the test can check that a later add reuses it.
                long slot = cache.GetCacheRecord(1).Position;

                cache.Delete(1);
                Assert.Null(cache.Find(1));
                Assert.False(cache.IsExist(1));

                // A smaller image takes the freed slot and reads back at once.
                cache.Add(3, Bytes(250, 3));
                Assert.Equal(Bytes(250, 3), cache.Find(3));
                Assert.Equal(slot, cache.GetCacheRecord(3).Position);
                // The count is of live records only: 2 and 3, with 1 deleted.
                Assert.Equal(2, cache.Count);
            }

            // Reopening the file shows that the count and the data were written to disk.
            using (ImageCacheInstance cache = new ImageCacheInstance(path))
            {
                Assert.Equal(2, cache.Count);
                Assert.Equal(Bytes(200, 2), cache.Find(2));
            }
        }

        /// <summary>
        /// The older layouts: 16-byte records after a 1000000 marker and the count, or after the
        /// count alone; a freed record (size -1) is dropped.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ReadsAnOlderCacheFileAfterUpgrade(bool marked)
        {
            string path = Path.Combine(m_folder, "old.icf");
            // The header is 8 bytes with the marker and 4 without; two 16-byte records follow, so
            // data starts at header + 32.
            int header = marked ? 8 : 4;
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                if (marked)
                {
                    writer.Write(1000000);
                }
                writer.Write(2);
                writer.Write(7); writer.Write(header + 32); writer.Write(100); writer.Write(100);
                // The second record is freed and points at header + 132, just past the first
                // record's 100 bytes.
                writer.Write(-1); writer.Write(header + 132); writer.Write(-1); writer.Write(50);
                writer.Write(Bytes(100, 7));
                writer.Write(Bytes(50, 8));
            }

            ImageCacheInstance.UpgradeCacheFile(path, null, null);

            // After the upgrade the file carries the default maximum image count.
            Assert.Equal(ImageCacheInstance.DEFAULT_MAX_IMAGES, ImageCacheInstance.GetCahceMaxSize(path));
            using (ImageCacheInstance cache = new ImageCacheInstance(path))
            {
                // Only id 7 is left; the freed record is dropped from the count.
                Assert.Equal(1, cache.Count);
                Assert.Equal(Bytes(100, 7), cache.Find(7));
            }
        }

        [Fact]
        public void ReindexGoesPastALeftOverTempFileAndAFailedOneKeepsTheCache()
        {
            string path = Path.Combine(m_folder, "thumbs.icf");
            // A .tmp file left beside the cache must not stop Reindex.
            File.WriteAllText(Path.ChangeExtension(path, ".tmp"), "left over");
            using (ImageCacheInstance cache = new ImageCacheInstance(path))
            {
                cache.Add(1, Bytes(300, 1));
                cache.Reindex(null, null);
                using (ImageCacheStream reading = cache.FindStream(1))
                {
                    // The open image keeps the file from being opened alone.
                    Assert.ThrowsAny<IOException>(() => cache.Reindex(null, null));
                }
                // After the failed reindex the cache still adds and finds both images.
                cache.Add(2, Bytes(200, 2));
                Assert.Equal(Bytes(300, 1), cache.Find(1));
                Assert.Equal(Bytes(200, 2), cache.Find(2));
            }
        }

        /// <summary>
        /// Two live records of id 7, in the older layout (upgraded) and in the current one
        /// (reindexed): the rewritten file has one, so a delete holds after a reload.
        /// </summary>
        [Fact]
        public void AnIdRecordedTwiceIsRewrittenOnceSoItsDeleteHolds()
        {
            string old = Path.Combine(m_folder, "old.icf");
            using (BinaryWriter writer = new BinaryWriter(File.Create(old)))
            {
                writer.Write(2);
                // No marker: a count of 2, then two live records of id 7, at 36 (4-byte header +
                // 32) with 100 bytes and at 136 with 50; 150 data bytes cover both.
                writer.Write(7); writer.Write(36); writer.Write(100); writer.Write(100);
                writer.Write(7); writer.Write(136); writer.Write(50); writer.Write(50);
                writer.Write(Bytes(150, 7));
            }
            ImageCacheInstance.UpgradeCacheFile(old, null, null);

            string current = Path.Combine(m_folder, "thumbs.icf");
            // The current layout has an 8-byte header (maximum, then count) and a table of 20
            // bytes per record for DEFAULT_MAX_IMAGES records, so data starts after it.
            long images = 8 + 20L * ImageCacheInstance.DEFAULT_MAX_IMAGES;
            using (BinaryWriter writer = new BinaryWriter(File.Create(current)))
            {
                writer.Write(ImageCacheInstance.DEFAULT_MAX_IMAGES);
                writer.Write(2);
                // The position is written as a long, making each record 4 + 8 + 4 + 4 = 20 bytes.
                writer.Write(7); writer.Write(images); writer.Write(100); writer.Write(100);
                writer.Write(7); writer.Write(images + 100); writer.Write(50); writer.Write(50);
                // Seek takes an int offset, so the data start is cast down before the 150 bytes
                // are written there.
                writer.Seek((int)images, SeekOrigin.Begin);
                writer.Write(Bytes(150, 7));
            }
            using (ImageCacheInstance cache = new ImageCacheInstance(current))
            {
                cache.Reindex(null, null);
            }

            foreach (string path in new string[] { old, current })
            {
                using (ImageCacheInstance cache = new ImageCacheInstance(path))
                {
                    // Both files give back the first record's 100 bytes for id 7; the reopen must
                    // not find id 7 after its delete.
                    Assert.Equal(Bytes(100, 7), cache.Find(7));
                    cache.Delete(7);
                }
                using (ImageCacheInstance cache = new ImageCacheInstance(path))
                {
                    Assert.Null(cache.Find(7));
                }
            }
        }

        [Fact]
        public void ACorruptFileIsReplacedOrTheOpenFails()
        {
            string path = Path.Combine(m_folder, "thumbs.icf");
            // The used record count is -1.
            byte[] corrupt = new byte[] { 1, 0, 0, 0, 255, 255, 255, 255 };
            // The first four bytes are a maximum of 1, followed by the count.
            File.WriteAllBytes(path, corrupt);
            // Opening the corrupt file still gives a working cache that stores and finds an image.
            using (ImageCacheInstance cache = new ImageCacheInstance(path))
            {
                cache.Add(1, Bytes(300, 1));
                Assert.Equal(Bytes(300, 1), cache.Find(1));
            }
            // The cache left no handle on the new file; one held alone keeps the next cache out.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.ThrowsAny<IOException>(() => new ImageCacheInstance(path));
            }
            // Collect and wait for finalizers so that any handle left only to the garbage
            // collector is released before the file is rewritten.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // The names it would be set aside under in the next seconds are taken.
            File.WriteAllBytes(path, corrupt);
            for (int i = 0; i < 5; i++)
            {
                DateTime time = DateTime.Now.AddSeconds(i);
                // Each name is path + year, month, day, hour, minute and second with no zero
                // padding + ".old", for the current second and the next four.
                File.WriteAllText(path + String.Format("{0}{1}{2}{3}{4}{5}", time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second) + ".old", "");
            }
            // With every such name taken, the open must fail and leave the corrupt file unchanged.
            Assert.ThrowsAny<IOException>(() => new ImageCacheInstance(path));
            Assert.Equal(corrupt, File.ReadAllBytes(path));
        }
    }
}
