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
                long slot = cache.GetCacheRecord(1).Position;

                cache.Delete(1);
                Assert.Null(cache.Find(1));
                Assert.False(cache.IsExist(1));

                // A smaller image takes the freed slot and reads back at once.
                cache.Add(3, Bytes(250, 3));
                Assert.Equal(Bytes(250, 3), cache.Find(3));
                Assert.Equal(slot, cache.GetCacheRecord(3).Position);
                Assert.Equal(2, cache.Count);
            }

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
            int header = marked ? 8 : 4;
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                if (marked)
                {
                    writer.Write(1000000);
                }
                writer.Write(2);
                writer.Write(7); writer.Write(header + 32); writer.Write(100); writer.Write(100);
                writer.Write(-1); writer.Write(header + 132); writer.Write(-1); writer.Write(50);
                writer.Write(Bytes(100, 7));
                writer.Write(Bytes(50, 8));
            }

            ImageCacheInstance.UpgradeCacheFile(path, null, null);

            Assert.Equal(ImageCacheInstance.DEFAULT_MAX_IMAGES, ImageCacheInstance.GetCahceMaxSize(path));
            using (ImageCacheInstance cache = new ImageCacheInstance(path))
            {
                Assert.Equal(1, cache.Count);
                Assert.Equal(Bytes(100, 7), cache.Find(7));
            }
        }
    }
}
