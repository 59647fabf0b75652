/*
 * Decodes image files with System.Drawing, one extension and format per instance, and gives the
 * rest of the program FileImageData with the picture's size, EXIF values and last write time,
 * scaled thumbnails and previews, rotated files and saved images. Pictures are read from bytes
 * held in memory so the file is not kept open, except when metadata is read, which uses FromFile
 * to get the property items. Every scaled picture passes through ResizeImage. Rotation rewrites
 * the file through SaveImage and, for JPEG, puts back the original EXIF segment when the encoder
 * dropped it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    /// <summary>
    /// Reads, rotates and saves the image files System.Drawing decodes (one instance per
    /// extension); the camera values come from the file's EXIF property items.
    /// </summary>
    public class GdiImageFormatProvider : IImageFormatProvider
    {
        /// <summary>
        /// The box of both GetThumbnail and the thumbnail Rotate hands back.
        /// </summary>
        private static Size ms_thumbnailSize = new Size(160, 160);
        private const long JPEG_QUALITY = 90;

        private string m_extention;
        private ImageFormat m_format;

        /// <summary>
        /// The format decides how SaveImage encodes and whether Rotate treats the file as JPEG.
        /// </summary>
        public GdiImageFormatProvider(string extention, ImageFormat format)
        {
            m_extention = extention;
            m_format = format;
        }

        #region IImageFormatProvider Members

        public string Extention
        {
            get { return m_extention; }
        }

        public bool IsVideo
        {
            get { return false; }
        }

        public bool IsCachable
        {
            get { return true; }
        }

        public bool CanRotate
        {
            get { return true; }
        }

        public bool CanSave
        {
            get { return true; }
        }

        /// <summary>
        /// The file's size, EXIF values and last write time.
        /// </summary>
        public IImageData GetImageMetaData(string fileName)
        {
            // Passing this provider lets the data's Thumbnail, LoadImage and Rotate calls come
            // back here.
            FileImageData imageData = new FileImageData(fileName, this);
            // Read from the file: libgdiplus (Mono) gives no property items to an image read from a
            // stream.
            using (Image image = Image.FromFile(fileName))
            {
                imageData.ImageSize = image.Size;
                // Tags ReadExifValue does not list are ignored, and a later item with the same id
                // overwrites the earlier value.
                foreach (PropertyItem item in image.PropertyItems)
                {
                    ReadExifValue(imageData, item);
                }
            }

            // The file's write time, not the EXIF date taken.
            imageData.LastModified = GetImageMediaLastUpdated(fileName);
            return imageData;
        }

        public void SetImageMetaData(IImageData imageData, string fileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The picture scaled to fit 160x160, keeping its proportions.
        /// </summary>
        public Image GetThumbnail(string fileName)
        {
            using (Image image = ReadImage(fileName))
            {
                // The full picture is disposed once scaled; the caller owns the returned bitmap.
                return ResizeImage(image, ms_thumbnailSize);
            }
        }

        /// <summary>
        /// The whole picture, read into memory so the file stays free; null when the file is
        /// missing.
        /// </summary>
        public Image LoadImage(IImageData imageData)
        {
            // A missing file gives null rather than an exception; a file that exists but can't be
            // decoded still throws.
            if (!Exists(imageData.FileName))
            {
                return null;
            }
            return ReadImage(imageData.FileName);
        }

        /// <summary>
        /// The picture scaled to fit requestedSize, keeping its proportions.
        /// </summary>
        public Image LoadImage(IImageData imageData, Size requestedSize)
        {
            // The full picture is disposed once the scaled copy is made; a using on null is
            // allowed, so the null check can sit inside it.
            using (Image image = LoadImage(imageData))
            {
                if (image == null)
                {
                    return null;
                }
                return ResizeImage(image, requestedSize);
            }
        }

        public void Rotate(string fileName, RotateFlipType rotationType, out Image thumbnail, out Size newImageSize)
        {
            // The whole file is read first: these bytes are needed after the file is overwritten,
            // for KeepExifSegment, and decoding from memory leaves the file free for SaveImage to
            // recreate.
            byte[] original = File.ReadAllBytes(fileName);
            using (Image image = Image.FromStream(new MemoryStream(original)))
            {
                image.RotateFlip(rotationType);
                // The file is recreated from scratch; SaveImage makes no use of imageData, so null
                // is passed.
                SaveImage(image, null, fileName);
                newImageSize = image.Size;
                // Made from the rotated picture in memory before the using block disposes it.
                thumbnail = ResizeImage(image, ms_thumbnailSize);
            }

            // Comparing Guids identifies JPEG whatever ImageFormat instance the constructor was
            // given.
            if (m_format.Guid == ImageFormat.Jpeg.Guid)
            {
                KeepExifSegment(original, fileName);
            }
        }

        public void SaveImage(Image image, IImageData imageData, string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveImage(image, imageData, stream);
            }
        }

        /// <summary>
        /// Saves in this provider's format; JPEG at quality 90.
        /// </summary>
        public void SaveImage(Image image, IImageData imageData, Stream stream)
        {
            // Formats other than JPEG are saved with the encoder's default settings.
            if (m_format.Guid != ImageFormat.Jpeg.Guid)
            {
                image.Save(stream, m_format);
                return;
            }

            // The quality setting needs the Save overload that takes a codec, so the installed
            // encoder for this format is looked up.
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == m_format.Guid)
                {
                    EncoderParameters parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, JPEG_QUALITY);
                    image.Save(stream, codec, parameters);
                    return;
                }
            }
        }

        public bool Exists(string fileName)
        {
            return File.Exists(fileName);
        }

        public DateTime GetImageMediaLastUpdated(string fileName)
        {
            return File.GetLastWriteTime(fileName);
        }

        #endregion

        private static Image ReadImage(string fileName)
        {
            // The MemoryStream is not disposed, since GDI+ needs the stream to stay open for as
            // long as the image from FromStream is used.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
        }

        internal static Image ResizeImage(Image image, Size boxSize)
        {
            // Math.Max keeps each side at least 1 pixel, because a Bitmap can't have a zero side,
            // so a very thin picture whose scaled side rounds to 0 still gets a bitmap.
            Size size = ImageAlgo.GetImageProportionalSize(image.Size, boxSize);
            Bitmap resized = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1));
            using (Graphics graphics = Graphics.FromImage(resized))
            {
                // Bicubic interpolation keeps down-scaled pictures smooth rather than blocky.
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, resized.Width, resized.Height);
            }
            return resized;
        }

        #region EXIF

        /// <summary>
        /// Each case reads the value with the helper that matches its EXIF type: strings, integers,
        /// rationals, a fraction or a date.
        /// </summary>
        private static void ReadExifValue(FileImageData imageData, PropertyItem item)
        {
            switch (item.Id)
            {
                case 0x010E:
                    imageData.Comment = ExifString(item);
                    break;
                case 0x010F:
                    imageData.CameraMaker = ExifString(item);
                    break;
                case 0x0110:
                    imageData.CameraModel = ExifString(item);
                    break;
                case 0x0131:
                    imageData.SoftwareUsed = ExifString(item);
                    break;
                case 0x829A:
                    imageData.ExposureTime = ExifFraction(item);
                    break;
                case 0x829D:
                    imageData.Aperture = (float)ExifRational(item);
                    break;
                case 0x8822:
                    imageData.ExposureProgram = (CameraExposureProgram)ExifInteger(item);
                    break;
                case 0x8827:
                    imageData.IsoSpeed = ExifInteger(item);
                    break;
                case 0x9003:
                    imageData.DateTaken = ExifDate(item);
                    break;
                case 0x9004:
                    imageData.DateDigitized = ExifDate(item);
                    break;
                case 0x9204:
                    // Rounded to the nearest whole value, e.g. a stored -2/3 gives -0.667 and then
                    // -1.
                    imageData.ExposureCompensation = (int)Math.Round(ExifRational(item));
                    break;
                case 0x9207:
                    int meteringMode = ExifInteger(item);
                    // 255 is mapped to Other by name; every other value is cast as it stands, so
                    // values the enum does not name remain unnamed.
                    imageData.MeteringMode = (meteringMode == 255) ? CameraMeteringMode.Other : (CameraMeteringMode)meteringMode;
                    break;
                case 0x9208:
                    imageData.LightSource = (ImageLightSource)ExifInteger(item);
                    break;
                case 0x9209:
                    imageData.FlashStatus = (CameraFlashStatus)ExifInteger(item);
                    break;
                case 0x920A:
                    imageData.FocalLength = (float)ExifRational(item);
                    break;
            }
        }

        private static string ExifString(PropertyItem item)
        {
            // EXIF strings end in NUL and are often padded with spaces; both are trimmed from the
            // end only.
            return Encoding.ASCII.GetString(item.Value).TrimEnd('\0', ' ');
        }

        /// <summary>
        /// A SHORT (type 3) or LONG value.
        /// </summary>
        private static int ExifInteger(PropertyItem item)
        {
            // A SHORT takes its first 2 bytes unsigned; any other type is read as 4 bytes signed.
            return (item.Type == 3) ? BitConverter.ToUInt16(item.Value, 0) : BitConverter.ToInt32(item.Value, 0);
        }

        /// <summary>
        /// A RATIONAL (type 5) or SRATIONAL (type 10) value; 0 when the denominator is 0.
        /// </summary>
        private static double ExifRational(PropertyItem item)
        {
            // The first 4 bytes are the numerator and the next 4 the denominator, e.g. RATIONAL
            // 28/10 gives 2.8 and SRATIONAL -2/3 gives -0.667.
            double numerator = (item.Type == 10) ? (double)BitConverter.ToInt32(item.Value, 0) : BitConverter.ToUInt32(item.Value, 0);
            double denominator = (item.Type == 10) ? (double)BitConverter.ToInt32(item.Value, 4) : BitConverter.ToUInt32(item.Value, 4);
            return (denominator == 0) ? 0 : numerator / denominator;
        }

        /// <summary>
        /// An exposure time as photographers write it: "1/125" below a second, else "2" or "2.5".
        /// </summary>
        private static string ExifFraction(PropertyItem item)
        {
            double value = ExifRational(item);
            // E.g. a stored 1/125 gives 0.008, 1/0.008 = 125, so "1/125"; 10/1300 gives 0.00769
            // and rounds to "1/130". Zero and negative values fall through unchanged, and
            // InvariantCulture keeps the dot in "2.5".
            if (value > 0 && value < 1)
            {
                return "1/" + Math.Round(1 / value).ToString(CultureInfo.InvariantCulture);
            }
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "yyyy:MM:dd HH:mm:ss"; DateTime.MinValue when the camera left it blank.
        /// </summary>
        private static DateTime ExifDate(PropertyItem item)
        {
            DateTime date;
            // The result is ignored on purpose: a failed parse leaves date at DateTime.MinValue.
            DateTime.TryParseExact(ExifString(item), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            return date;
        }

        /// <summary>
        /// libgdiplus (Mono) writes no EXIF segment when it saves a JPEG, where GDI+ keeps the
        /// property items; the original's segment is put back after the start marker when the
        /// saved file has none.
        /// </summary>
        private static void KeepExifSegment(byte[] original, string fileName)
        {
            int start;
            // Without an EXIF segment in the original there is nothing to restore.
            int length = FindExifSegment(original, out start);
            byte[] saved = File.ReadAllBytes(fileName);
            int savedStart;
            // A saved file that already has its own EXIF segment is left as the encoder wrote it,
            // so the segment is never doubled.
            if (length == 0 || FindExifSegment(saved, out savedStart) != 0)
            {
                return;
            }

            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                // The first two bytes are the start-of-image marker; the original segment goes
                // right after it, then the rest of the saved file, so the file grows by exactly
                // length bytes.
                stream.Write(saved, 0, 2);
                stream.Write(original, start, length);
                stream.Write(saved, 2, saved.Length - 2);
            }
        }

        /// <summary>
        /// The offset and length of the JPEG's APP1 "Exif" segment among those before the image
        /// data; length 0 when there is none.
        /// </summary>
        private static int FindExifSegment(byte[] jpeg, out int start)
        {
            // Offset 2 skips the two-byte start-of-image marker.
            start = 2;
            // The walk needs 10 bytes left to read a marker, the length and the "Exif" name, needs
            // each segment to begin with 0xFF, and stops at the start-of-scan marker 0xDA, after
            // which the compressed image data follows.
            while (start + 10 <= jpeg.Length && jpeg[start] == 0xFF && jpeg[start + 1] != 0xDA)
            {
                // The big-endian length field counts itself but not the two marker bytes, so 2 is
                // added: bytes 0x00 0x10 give 16 + 2 = 18, and the next segment starts 18 bytes
                // on.
                int length = 2 + (jpeg[start + 2] << 8 | jpeg[start + 3]);
                // APP1 (0xE1) can carry other data than EXIF, so the "Exif" name after the length
                // is checked too.
                if (jpeg[start + 1] == 0xE1 && Encoding.ASCII.GetString(jpeg, start + 4, 4) == "Exif")
                {
                    return length;
                }
                start += length;
            }
            // 0 also when the walk stopped at a byte that is not a marker; start then holds where
            // it stopped, which callers use only when the length is not 0.
            return 0;
        }

        #endregion
    }
}
