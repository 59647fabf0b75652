using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Importer
{
    /// <summary>
    /// Imports images from a camera: each is transferred into a folder and its file imported as
    /// FileImageDataImporter does; an image that can not be transferred is kept in Errors under
    /// its camera name. DeleteImportedImages then takes the imported ones off the camera.
    /// </summary>
    public class CameraImageDataImporter : FileImageDataImporter
    {
        private ICamera m_camera;
        private Dictionary<string, string> m_transferred = new Dictionary<string, string>();
        private List<string> m_importedImages = new List<string>();

        public CameraImageDataImporter(string batchId, ICamera camera)
            : base(batchId)
        {
            m_camera = camera;
            ImageDataImporterProcessEvent += new EventHandler<ImageDataImporterEventArgs>(CameraImageDataImporter_ImageDataImporterProcessEvent);
        }

        /// <summary>
        /// The camera names of the images imported so far.
        /// </summary>
        public List<string> ImportedImages
        {
            get { return m_importedImages; }
        }

        /// <summary>
        /// Each image goes to its camera folder under the folder, so that images of one name in
        /// two camera folders are both imported.
        /// </summary>
        public void ImportFromCamera(string[] images, string folder, Size thumbnailSize)
        {
            List<string> files = new List<string>();
            foreach (string image in images)
            {
                string fileName = Path.Combine(folder, image);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    m_camera.Transfer(image, fileName);
                    m_transferred[fileName] = image;
                    files.Add(fileName);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    Errors.Add(new ImageImportException(image, ex));
                }
            }

            ImportFromFileList(files.ToArray(), thumbnailSize);
        }

        public void DeleteImportedImages()
        {
            foreach (string image in m_importedImages)
            {
                m_camera.Delete(image);
            }
        }

        /// <summary>
        /// Raised before the caller's handlers, once the file is in the catalogue or in Errors.
        /// </summary>
        void CameraImageDataImporter_ImageDataImporterProcessEvent(object sender, ImageDataImporterEventArgs e)
        {
            if (!Errors.Exists(delegate(ImageImportException error) { return error.FileName == e.CurrentFile; }))
            {
                m_importedImages.Add(m_transferred[e.CurrentFile]);
            }
        }
    }
}
