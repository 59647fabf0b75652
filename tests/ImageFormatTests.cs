/*
 * Builds a small JPEG with a hand-written EXIF segment in a temporary file, then checks that the
 * JPEG format provider reads back its camera, date, exposure, ISO, flash, focal length and size
 * values, makes thumbnails that keep its 2:1 sides, and rotates it in place. The constructor
 * writes the file before each test and Dispose deletes it, so every test starts from the same
 * unrotated picture. Ifd lays out one directory at a time. The constructor places the directories
 * one after another behind an 8-byte TIFF header, telling each one its own start so it can point
 * its longer values past itself.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using Xunit;

namespace MyPhotoIndex.Tests
{
    public class ImageFormatTests : IDisposable
    {
        /// <summary>
        /// A random name with an upper-case extension, which the first test uses as the provider
        /// key "JPG".
        /// </summary>
        private string m_fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".JPG");

        /// <summary>
        /// A 64x32 JPEG with an EXIF segment holding the camera, dates, exposure 1/125, ISO 200,
        /// flash fired and focal length 50. libgdiplus does not write property items, so the
        /// segment is put together here: IFD0 (maker, model, pointer) then the Exif IFD.
        /// </summary>
        public ImageFormatTests()
        {
            byte[] jpeg;
            using (Bitmap bitmap = new Bitmap(64, 32))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Red);
                }
                MemoryStream stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }

            // The count field, three 12-byte entries, the next-directory link, then the two
            // 10-byte strings "TestMaker\0" and "TestModel\0": 2 + 36 + 4 + 20 = 62. The Exif
            // directory therefore starts at 8 + 62 = 70, which is also the value of the 0x8769
            // pointer.
            int ifd0Size = 2 + 3 * 12 + 4 + 10 + 10;
            byte[] ifd0 = Ifd(8, new object[] { 0x010F, "TestMaker", 0x0110, "TestModel", 0x8769, 8 + ifd0Size });
            // Six entries at offset 70, so their value area starts at 70 + 2 + 72 + 4 = 148. It
            // holds the exposure rational, the two 20-byte dates and the focal length, while ISO
            // and flash fit inline.
            byte[] exifIfd = Ifd(8 + ifd0Size, new object[] { 0x829A, new uint[] { 1, 125 }, 0x8827, (ushort)200,
                0x9003, "2021:05:06 07:08:09", 0x9004, "2021:05:07 10:11:12", 0x9209, (ushort)1, 0x920A, new uint[] { 50, 1 } });

            MemoryStream app1 = new MemoryStream();
            // The six-byte Exif marker, then a little-endian TIFF header ("II", 42) whose first
            // directory is at offset 8, for 14 bytes in all. Every IFD offset counts from the
            // "II".
            app1.Write(Encoding.ASCII.GetBytes("Exif\0\0II*\0\x08\0\0\0"), 0, 14);
            app1.Write(ifd0, 0, ifd0.Length);
            app1.Write(exifIfd, 0, exifIfd.Length);
            using (FileStream file = File.Create(m_fileName))
            {
                // The APP1 length field counts its own two bytes but not the FF E1 marker, so it
                // is the payload plus 2, written big-endian on the next line.
                int length = (int)app1.Length + 2;
                file.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xE1, (byte)(length >> 8), (byte)length }, 0, 6);
                app1.WriteTo(file);
                // Skips the encoder's own FF D8, so the file has a single start-of-image marker,
                // followed at once by the new APP1.
                file.Write(jpeg, 2, jpeg.Length - 2);
            }
        }

        /// <summary>
        /// A little-endian IFD at offset (from the TIFF header) of tag/value pairs: strings (ASCII),
        /// ushort (SHORT), int (LONG) or uint[2] (RATIONAL); longer values follow the IFD.
        /// </summary>
        private static byte[] Ifd(int offset, object[] entries)
        {
            // Values longer than four bytes collect in this separate stream and are appended after
            // the directory. Their offsets depend on the entry count: 2 for the count, 12 per
            // entry and 4 for the link.
            MemoryStream values = new MemoryStream();
            MemoryStream ifd = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ifd);
            // Items alternate tag and value, so six items give a count of 3. Entries are written
            // in the order given, and both callers list their tags in ascending order.
            int count = entries.Length / 2;
            writer.Write((ushort)count);
            for (int i = 0; i < entries.Length; i += 2)
            {
                object value = entries[i + 1];
                byte[] bytes;
                ushort type;
                if (value is string)
                {
                    type = 2;
                    bytes = Encoding.ASCII.GetBytes((string)value + "\0");
                }
                else if (value is ushort)
                {
                    type = 3;
                    bytes = BitConverter.GetBytes((ushort)value);
                }
                else if (value is int)
                {
                    type = 4;
                    bytes = BitConverter.GetBytes((int)value);
                }
                else
                {
                    type = 5;
                    uint[] rational = (uint[])value;
                    bytes = new byte[8];
                    BitConverter.GetBytes(rational[0]).CopyTo(bytes, 0);
                    BitConverter.GetBytes(rational[1]).CopyTo(bytes, 4);
                }
                // Tags sit in the array as boxed ints, so each is unboxed as int before being
                // narrowed to the 16-bit field.
                writer.Write((ushort)(int)entries[i]);
                writer.Write(type);
                // A string's count is its byte length including the trailing zero; a SHORT, LONG
                // or RATIONAL here is always a single value.
                writer.Write(type == 5 ? 1 : type == 2 ? bytes.Length : 1);
                // Up to four bytes are stored in the entry itself, left-aligned and zero-padded;
                // ISO 200, for example, takes two bytes plus two zeros.
                if (bytes.Length <= 4)
                {
                    writer.Write(bytes);
                    writer.Write(new byte[4 - bytes.Length]);
                }
                else
                {
                    // The value's offset from the TIFF header. In IFD0 (offset 8, 3 entries),
                    // "TestMaker" gets 8 + 2 + 36 + 4 + 0 = 50 and "TestModel" gets 50 + 10 = 60.
                    writer.Write(offset + 2 + count * 12 + 4 + (int)values.Length);
                    values.Write(bytes, 0, bytes.Length);
                }
            }
            // A zero link ends each directory, so the Exif directory is reached only through tag
            // 0x8769.
            writer.Write(0);
            values.WriteTo(ifd);
            return ifd.ToArray();
        }

        public void Dispose()
        {
            File.Delete(m_fileName);
        }

        [Fact]
        public void ReadsTheExifValuesSizeAndThumbnailOfAPhoto()
        {
            Assert.Contains("*.jpg", ImageFormatProviders.Default.ImporterFilterFormat.Split(';'));
            // Looks the provider up by the extension without its dot, "JPG".
            IImageFormatProvider provider = ImageFormatProviders.Default[Path.GetExtension(m_fileName).Remove(0, 1)];

            using (IImageData imageData = provider.GetImageMetaData(m_fileName))
            {
                Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), imageData.DateTaken);
                Assert.Equal(new DateTime(2021, 5, 7, 10, 11, 12), imageData.DateDigitized);
                Assert.Equal("TestMaker", imageData.CameraMaker);
                Assert.Equal("TestModel", imageData.CameraModel);
                Assert.Equal("1/125", imageData.ExposureTime);
                Assert.Equal(200, imageData.IsoSpeed);
                Assert.Equal(CameraFlashStatus.Fired, imageData.FlashStatus);
                Assert.Equal(50f, imageData.FocalLength);
                Assert.Equal(new Size(64, 32), imageData.ImageSize);
                Assert.Equal(File.GetLastWriteTime(m_fileName), imageData.LastModified);

                // A 40x40 bound on a 64x32 picture scales it by 40/64, giving 40x20.
                using (Image thumbnail = imageData.CreateThumbnail(new Size(40, 40)))
                {
                    Assert.Equal(new Size(40, 20), thumbnail.Size);
                }
            }
            using (Image thumbnail = provider.GetThumbnail(m_fileName))
            {
                // No size is passed here, so only the 2:1 ratio is checked.
                Assert.Equal(thumbnail.Width, 2 * thumbnail.Height);
            }
        }

        [Fact]
        public void RotatingAPhotoRewritesTheFileAndSwapsItsSides()
        {
            IImageFormatProvider provider = ImageFormatProviders.Default["jpg"];
            byte[] before = File.ReadAllBytes(m_fileName);

            Image thumbnail;
            Size newSize;
            // A quarter turn swaps 64x32 to 32x64; the new thumbnail and size come back through
            // the out parameters.
            provider.Rotate(m_fileName, RotateFlipType.Rotate90FlipNone, out thumbnail, out newSize);

            Assert.Equal(new Size(32, 64), newSize);
            Assert.Equal(thumbnail.Height, 2 * thumbnail.Width);
            // The rotation is written back into the file, not only into the returned thumbnail.
            Assert.NotEqual(before, File.ReadAllBytes(m_fileName));
            using (IImageData imageData = provider.GetImageMetaData(m_fileName))
            {
                Assert.Equal(new Size(32, 64), imageData.ImageSize);
                // The date surviving shows that the rewritten file kept its EXIF segment.
                Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), imageData.DateTaken);
            }
        }
    }
}
