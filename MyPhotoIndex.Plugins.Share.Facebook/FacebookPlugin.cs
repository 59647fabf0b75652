/*
 * Uploads the user's selected photos to a Facebook album. Send runs on the caller's thread and
 * signs in once, caching the Authentication for later calls, then queues SendAsync on the thread
 * pool. SendAsync turns each image into a resized JPEG temp file and sums their sizes for the
 * progress bar. It then asks the user to pick or name an album, creating one when no existing
 * album id comes back, and uploads the files one at a time. Load must run first, because every
 * other member uses m_applicationContext.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using MyPhotoIndex.Plugins.Share.Facebook.Fb_API;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.Plugins.Share.Facebook.Properties;

namespace MyPhotoIndex.Plugins.Share.Facebook
{
    public class FacebookPlugin : ISharePlugin
    {
        private IApplicationContext m_applicationContext;
        /// <summary>
        /// The initial and maximum count are both 1, so only one SendOneImage runs at a time across
        /// all SendAsync calls of this instance; SendOneImage's finally block always releases it,
        /// even after a failed upload.
        /// </summary>
        private Semaphore m_semaphore = new Semaphore(1, 1);
        /// <summary>
        /// Target size from the latest Send call, passed to LoadImage when the temp JPEGs are
        /// built.
        /// </summary>
        private Size m_imageSize;
        /// <summary>
        /// Running byte total for the current batch; it is reset to 0 after the album dialog and
        /// increased by each uploader progress event.
        /// </summary>
        private int m_progressValue;
        /// <summary>
        /// Null until a sign-in succeeds, then kept so later Send calls skip SignIn; a failed
        /// sign-in sets it back to null so the next Send tries again.
        /// </summary>
        Authentication m_auth = null;

        #region ISharePlugin Members

        public Image Icon
        {
            get { return Resources.fbIcon; }
        }

        public void Send(ReadOnlyCollection<IImageData> imageFiles, Size imageSize)
        {
            m_imageSize = imageSize;

            m_applicationContext.ProcessProgress.IsInfinite = true;
            m_applicationContext.ProcessProgress.ProcessDescription = ToString();
            m_applicationContext.ProcessProgress.Running = true;

            // Signing in happens here on the caller's thread, before any work is queued; if it
            // fails, nothing is queued and the progress display is switched off.
            if (m_auth == null)
            {
                m_auth = new Authentication();

                if (!m_auth.SignIn("YOUR_API_KEY", "YOUR_APP_SECRET"))
                {
                    m_auth = null;

                    m_applicationContext.ProcessProgress.Running = false;
                    return;
                }
            }

            // The progress display is stopped before queueing because SendAsync starts its own
            // indeterminate phase.
            m_applicationContext.ProcessProgress.Running = false;

            // The collection travels as the work item's state and is cast back to
            // ReadOnlyCollection<IImageData> in SendAsync.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SendAsync), imageFiles);
        }

        /// <summary>
        /// Returns a map from each original file name to its temp JPEG path. Images whose LoadImage
        /// returns null are logged and left out, so the map can hold fewer entries than the input.
        /// Two images with the same FileName make Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, string> PrepareFilesForUpload(ReadOnlyCollection<IImageData> imageFiles)
        {
            Dictionary<string, string> fileLookup = new Dictionary<string, string>();
            string tempFile;

            foreach (IImageData imageData in imageFiles)
            {
                // Random name, extension forced to Jpg, placed in the temp folder; for example
                // "k3j2h1.x0z" becomes "<temp>\k3j2h1.Jpg".
                tempFile = Path.GetRandomFileName();
                tempFile = Path.ChangeExtension(tempFile, "Jpg");
                tempFile = Path.Combine(Path.GetTempPath(), tempFile);

                using (Image image = imageData.FormatProvider.LoadImage(imageData, m_imageSize))
                {
                    if (image != null)
                    {
                        // Every image is re-encoded through the default "jpg" provider, whatever
                        // its source format.
                        IImageFormatProvider provider = ImageFormatProviders.ImageFormatProviders.Default["jpg"];
                        provider.SaveImage(image, imageData, tempFile);
                        fileLookup.Add(imageData.FileName, tempFile);
                    }
                    else
                    {
                        Logger.Log(string.Format("Image was not found {0}", imageData));
                    }
                }
            }

            return fileLookup;
        }

        public void SendAsync(object state)
        {
            m_applicationContext.ProcessProgress.IsInfinite = true;
            m_applicationContext.ProcessProgress.ProcessDescription = ToString();
            m_applicationContext.ProcessProgress.Running = true;

            ReadOnlyCollection<IImageData> imageFiles = state as ReadOnlyCollection<IImageData>;
            ImageUploader uploader = new ImageUploader(m_auth);

            uploader.ImageUploadEvent += new EventHandler<ProgressEventArgs>(uploader_ImageUploadEvent);

            Dictionary<string, string> fileLookup = PrepareFilesForUpload(imageFiles);

            int total = 0;

            // The summed temp-file sizes in bytes become the progress Maximum, so upload progress
            // is measured against file bytes.
            foreach(string fileName in fileLookup.Values)
            {
                FileInfo info = new FileInfo(fileName);
                total += (int)info.Length;
            }


            
            // Unique, quote-stripped tag names from all images are shown in the album dialog,
            // together with the image count.
            List<string> tags = buildTagList(imageFiles);

            PhotoAlbums photoAlbums = new PhotoAlbums(m_auth);

            SelectAlbumForm form = new SelectAlbumForm(photoAlbums, FacebookPluginSettings.Default.LastUsedAlbumId, tags, imageFiles.Count);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.TopMost = true;
            DialogResult result = form.ShowDialog();
            // AlbumId and NewAlbumName are plain fields, still readable after Dispose.
            form.Dispose();

            // On cancel, the temp files are deleted and nothing is uploaded.
            if (result != DialogResult.OK)
            {
                foreach (string fileName in fileLookup.Values)
                {
                    File.Delete(fileName);
                }
                m_applicationContext.ProcessProgress.Running = false;
                return;
            }

            string albumId = form.AlbumId;

            // An empty AlbumId means the user asked for a new album named by NewAlbumName.
            if (string.IsNullOrEmpty(albumId))
            {
                albumId = photoAlbums.CreateAlbum(form.NewAlbumName);
            }

            m_applicationContext.ProcessProgress.Running = false;
            // Switches from the indeterminate phase to a byte-based bar that starts at 0.
            m_progressValue = 0;

            m_applicationContext.ProcessProgress.Maximum = total;
            m_applicationContext.ProcessProgress.IsInfinite = false;
            m_applicationContext.ProcessProgress.Running = true;

            // Iterates the original list to keep the user's order; images missing from the lookup
            // (failed loads) are skipped.
            foreach (IImageData imageData in imageFiles)
            {
                string fileName = string.Empty;
                if(fileLookup.TryGetValue(imageData.FileName, out fileName))
                {
                    // Paired with the Release in SendOneImage's finally block.
                    m_semaphore.WaitOne();
                    m_applicationContext.ProcessProgress.ProcessDescription = ToString() + " - " + Path.GetFileName(imageData.FileName);
                    SendOneImage(uploader, imageData, fileName, albumId);
                }
            }

            m_applicationContext.ProcessProgress.Running = false;
        }

        /// <summary>
        /// Collects each distinct tag name across all images, with double quotes removed; ids that
        /// GetTag cannot resolve are skipped. Example: "Sea" on two images plus "\"Home\"" gives
        /// ["Sea", "Home"].
        /// </summary>
        private List<string> buildTagList(ReadOnlyCollection<IImageData> imageFiles)
        {
            List<string> tags = new List<string>();
            foreach (IImageData imageData in imageFiles)
            {
                foreach (int id in imageData.Tags)
                {
                    IImageTag tag = m_applicationContext.ImageTagCollection.GetTag(id);

                    if (tag != null)
                    {
                        string escapedTag = tag.Name.Replace("\"", string.Empty);

                        if (!tags.Contains(escapedTag))
                            tags.Add(escapedTag);
                    }
                }
            }

            return tags;
        }

        /// <summary>
        /// Unlike buildTagList, the per-image tag list keeps quotes and is not deduplicated. Any
        /// exception is logged and shown, so the caller's loop goes on to the next image.
        /// </summary>
        private void SendOneImage(ImageUploader uploader, IImageData imageData, string fileName, string albumId)
        {
            try
            {
                string comment = imageData.Comment;
                
                List<string> tags = new List<string>();

                foreach (int tagId in imageData.Tags)
                {
                    IImageTag imageTag = m_applicationContext.ImageTagCollection.GetTag(tagId);

                    if (imageTag != null)
                        tags.Add(imageTag.Name);
                }

                uploader.Upload(fileName, comment, tags, albumId);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                // The user is told which picture was not sent; the others are still sent.
                ApplicationAlert.Show(Path.GetFileName(imageData.FileName) + Environment.NewLine + ex.Message, ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The temp file is deleted whether or not the upload succeeded.
                File.Delete(fileName);
                m_semaphore.Release();
            }
        }

        /// <summary>
        /// Adds each event's Value to the running total, which is measured against the Maximum set
        /// from the file sizes. DoEvents pumps messages on whichever thread raises the event.
        /// </summary>
        void uploader_ImageUploadEvent(object sender, ProgressEventArgs e)
        {
            m_progressValue += e.Value;

            m_applicationContext.ProcessProgress.Value = m_progressValue;

            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

        #region IPlugin Members

        public string Description
        {
            get { return "Facebook plugin"; }
        }

        /// <summary>
        /// The settings manager is assigned before FacebookPluginSettings.Default is first read,
        /// both here and later in SendAsync.
        /// </summary>
        public bool Load(IApplicationContext applicationContext)
        {
            m_applicationContext = applicationContext;
            FacebookPluginSettings.SettingsManager = m_applicationContext.SettingsManager;
            FacebookPluginSettings settings = FacebookPluginSettings.Default;

            return true;
        }

        public string Name
        {
            get { return "Facebook plugin"; }
        }

        public void Unload()
        {
        }

        #endregion

        /// <summary>
        /// Used as the progress description, as the prefix before each file name, and as the alert
        /// title.
        /// </summary>
        public override string ToString()
        {
            return "Facebook";
        }
    }
}
