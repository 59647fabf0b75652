/*
 * Each file in ImportFromFileList is passed to ImportFile, which picks a format provider by
 * extension, copies the file first when central storage is on, and reads its metadata and
 * thumbnail. It then asks SetImageTagsEvent handlers for tags and writes a one-row Images table
 * through DataAccessProvider. The thumbnail bytes are cached under the new row's Id. Failures go
 * to Errors, and ImageDataImporterProcessEvent still fires for every file, including failed ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Importer
{
    /// <summary>
    /// Adds image files to the connected catalogue under one import batch: a row of the Images
    /// table with the file's EXIF values, size and tags, and its thumbnail in the image cache.
    /// With UseCentralStorage each file is first copied into CentralStoragePath and the copy is
    /// catalogued. A file that fails is kept in Errors and the import goes on.
    /// </summary>
    public class FileImageDataImporter
    {
        #region Private Members

        private string m_batchId;
        private bool m_useCentralStorage;
        private string m_centralStoragePath;
        /// <summary>
        /// Errors is never cleared here, so it holds failures from every call made on this
        /// instance.
        /// </summary>
        private List<ImageImportException> m_errors = new List<ImageImportException>();

        #endregion

        public event EventHandler<SetImageTagsEventArgs> SetImageTagsEvent;
        public event EventHandler<ImageDataImporterEventArgs> ImageDataImporterProcessEvent;

        public FileImageDataImporter(string batchId)
        {
            m_batchId = batchId;
        }

        #region Properties

        public bool UseCentralStorage
        {
            get { return m_useCentralStorage; }
            set { m_useCentralStorage = value; }
        }

        public string CentralStoragePath
        {
            get { return m_centralStoragePath; }
            set { m_centralStoragePath = value; }
        }

        public List<ImageImportException> Errors
        {
            get { return m_errors; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Imports the files in order, raising ImageDataImporterProcessEvent after each; stops
        /// early when a handler sets Stop.
        /// </summary>
        public void ImportFromFileList(string[] files, Size thumbnailSize)
        {
            for (int i = 0; i < files.Length; i++)
            {
                Image thumbnail = null;
                try
                {
                    // If ImportFile throws, thumbnail stays null, so the event for a failed file
                    // carries a null image. Handlers tell failures apart through Errors, as the
                    // camera importer does.
                    thumbnail = ImportFile(files[i], thumbnailSize);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    m_errors.Add(new ImageImportException(files[i], ex));
                }

                // The position is 1-based, so the third file in the array is reported as 3.
                ImageDataImporterEventArgs args = new ImageDataImporterEventArgs(files[i], i + 1, thumbnail);
                // The delegate is copied to a local first, so a handler removed between the null
                // check and the call cannot leave a null to invoke.
                EventHandler<ImageDataImporterEventArgs> handler = ImageDataImporterProcessEvent;
                if (handler != null)
                {
                    handler(this, args);
                }

                if (thumbnail != null)
                {
                    // The thumbnail is disposed as soon as the handlers return, so a handler that
                    // needs the image later must copy it during the event.
                    thumbnail.Dispose();
                }

                // Stop is read only after the current file has been imported and reported, so that
                // file stays in the catalogue and only the later ones are skipped.
                if (args.Stop)
                {
                    break;
                }
            }
        }

        #endregion

        #region private methods

        private Image ImportFile(string fileName, Size thumbnailSize)
        {
            // The lookup key is the extension without its dot, so "a.jpg" gives "jpg". A null
            // provider ends in NotSupportedException, which the caller records in Errors.
            IImageFormatProvider formatProvider = ImageFormatProviders.Default[Path.GetExtension(fileName).TrimStart('.')];
            if (formatProvider == null)
            {
                throw new NotSupportedException(Path.GetExtension(fileName));
            }

            if (m_useCentralStorage)
            {
                Directory.CreateDirectory(m_centralStoragePath);
                string copy = Path.Combine(m_centralStoragePath, Path.GetFileName(fileName));
                // File.Copy without overwrite throws when central storage already holds a file of
                // that name, so the second of two same-named files fails into Errors.
                File.Copy(fileName, copy);
                // From here on the copy is catalogued, and FileCreationDate is read from the copy
                // rather than the source.
                fileName = copy;
            }

            IImageData fileData = formatProvider.GetImageMetaData(fileName);
            Image thumbnail = fileData.CreateThumbnail(thumbnailSize);

            // Tag ids are stored as one comma-joined string, so tags 4 and 9 give "4,9". The
            // string is empty when no handler is attached.
            List<string> tagIds = new List<string>();
            EventHandler<SetImageTagsEventArgs> handler = SetImageTagsEvent;
            if (handler != null)
            {
                SetImageTagsEventArgs args = new SetImageTagsEventArgs();
                handler(this, args);
                foreach (IImageTag tag in args.ImageTags)
                {
                    tagIds.Add(tag.Id.ToString());
                }
            }

            MyPhotoIndexDataSet.ImagesDataTable images = new MyPhotoIndexDataSet.ImagesDataTable();
            DataRow row = images.NewRow();
            row["ImportBatch"] = m_batchId;
            row["FullPath"] = fileName;
            row["FileCreationDate"] = File.GetCreationTime(fileName);
            row["CameraMaker"] = fileData.CameraMaker;
            row["CameraModel"] = fileData.CameraModel;
            row["SoftwareUsed"] = fileData.SoftwareUsed;
            row["LastUpdated"] = fileData.LastModified;
            row["ExposureTime"] = fileData.ExposureTime;
            row["Aperture"] = fileData.Aperture;
            row["ExposureProgram"] = (int)fileData.ExposureProgram;
            row["IsoSpeed"] = fileData.IsoSpeed;
            row["DateTaken"] = DateOrNull(fileData.DateTaken);
            row["DateDigitized"] = DateOrNull(fileData.DateDigitized);
            row["ExposureCompensation"] = fileData.ExposureCompensation;
            row["MeteringMode"] = (int)fileData.MeteringMode;
            row["LightSource"] = (int)fileData.LightSource;
            row["FlashStatus"] = (int)fileData.FlashStatus;
            row["FocalLength"] = fileData.FocalLength;
            row["Width"] = fileData.ImageSize.Width;
            row["Height"] = fileData.ImageSize.Height;
            row["ImageTags"] = string.Join(",", tagIds.ToArray());
            row["Rating"] = 0;
            row["Categories"] = 0;
            images.Rows.Add(row);
            // The Id read below is taken from the row after this write, which the code relies on
            // to fill in the new row's key.
            DataAccessProvider.Instance.UpdateDataTable(images, false, true);

            Singleton<Storage>.Instance.ImageCache.Add((int)row["Id"], ThumbnailUtilities.ThumbnailToByteArray(thumbnail));
            return thumbnail;
        }

        /// <summary>
        /// A date the file does not hold (DateTime.MinValue) is left empty.
        /// </summary>
        private static object DateOrNull(DateTime date)
        {
            // A date the file does not hold is written as DBNull, so the column is left empty
            // rather than set to DateTime.MinValue.
            return (date == DateTime.MinValue) ? (object)DBNull.Value : date;
        }

        #endregion
    }
}
