/*
 * Brings an existing photo index up to database version 7 and moves the image cache to its current
 * form, both under a wait cursor. UpgradePhotoIndexData reads the stored version once and applies
 * each step that version still lacks. It then stamps 7, so each step runs once per database.
 * UpgradeImageCache hands the work to the shared Storage instance and forwards its progress events
 * to the given form. It passes the form through a field that its event handler reads.
 */
extern alias OleDbStandIn;
using System;
using System.Collections.Generic;
using System.Text;

namespace MyPhotoIndex
{
    using MyPhotoIndex.Utilities;
    using MyPhotoIndex.DataAccess;
    using OleDbStandIn::System.Data.OleDb;
    using MyPhotoIndex.Plugins.DataProviders;
    using MyPhotoIndex.Controls;
    using System.IO;
    using MyPhotoIndex.ImageBank;
    using MyPhotoIndex.Settings;
    using MyPhotoIndex.Interfaces;

    sealed class PhotoIndexUpgrader
    {
        /// <summary>
        /// The target schema version: NeedUpgrade compares against it, and UpgradePhotoIndexData
        /// writes it once its steps are done.
        /// </summary>
        private const int m_dbVersion = 7;

        /// <summary>
        /// Only set during UpgradeImageCache, so the progress handler can reach the form passed to
        /// that call.
        /// </summary>
        AsyncProgressForm m_progressForm = null;

        /// <summary>
        /// Returns true only when the stored version is below 7, e.g. 5 gives true while 7 or
        /// higher gives false.
        /// </summary>
        public bool NeedUpgrade()
        {
            IImagesDataAccessProvider dataAccessProvider = DataAccessProvider.Instance;
            int version = dataAccessProvider.GetDbVersionNumber();
            if (version < m_dbVersion)
                return true;
            return false;
        }

        public void UpgradePhotoIndexData(MyPhotoIndex.Controls.AsyncProgressForm progressForm)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            IImagesDataAccessProvider dataAccessProvider = DataAccessProvider.Instance;
            int version = dataAccessProvider.GetDbVersionNumber();

            // Version 0 gets the full refresh. For example, version 0 runs this block and the
            // saved-query move, version 3 runs only the saved-query move, and version 5 runs
            // neither but is still stamped 7.
            if (version == 0)
            {
                using (OleDbDataReader reader = dataAccessProvider.GetPhotoIndexData())
                {
                    while (reader.Read())
                    {
                        // Column 0 holds the index id and column 2 the image path.
                        int indexId = reader.GetInt32(0);
                        string imagePath = reader.GetString(2);
                        // Strips the leading dot so the extension can key the provider lookup,
                        // e.g. "a.jpg" gives "jpg"; a path without one gives "" and no provider.
                        string extension = Path.GetExtension(imagePath).TrimStart('.');
                        MyPhotoIndex.Interfaces.ImageFormatProviders.IImageFormatProvider provider = MyPhotoIndex.Plugins.ImageFormatProviders.ImageFormatProviders.Default[extension];

                        try
                        {
                            // Only files that still exist get their media last-updated time
                            // written into the LastUpdated column. Missing files keep their stored
                            // value.
                            if (provider.Exists(imagePath))
                            {
                                DateTime mediaLastUpdated = provider.GetImageMediaLastUpdated(imagePath);
                                dataAccessProvider.UpdateImageData(
                                                                    indexId,
                                                                    new ImageDataSourceColumnId[] {
                                                                        ImageDataSourceColumnId.LastUpdated
                                                                    },
                                                                    new object[] {
                                                                        mediaLastUpdated
                                                                });
                            }
                        }
                        catch (FileNotFoundException fnfException)
                        {
                            Logger.Log(fnfException);
                            // A missing file skips the progress increment below, while any other
                            // error is logged and still counts as progress.
                            continue;
                        }
                        catch (Exception exception)
                        {
                            Logger.Log(exception);
                        }

                        if (progressForm != null)
                            progressForm.Increment();
                    }
                }

                // Copies the cache file that sits next to the index database into the cache
                // folder, renamed after the database's index id. For example, "index.db" gives a
                // source of "index.icf" and a target of "<cache>/<id>.icf". It never overwrites an
                // existing target, and failures are only logged.
                try
                {
                    string indexDbPath = ApplicationSettings.Default.IndexDb;
                    if (!String.IsNullOrEmpty(indexDbPath))
                    {
                        string icfPath = Path.ChangeExtension(indexDbPath, "icf");
                        string path = MyPhotoIndex.Utilities.ApplicationFolders.CachePath;

                        try
                        {
                            if (!Directory.Exists(path))
                            {
                                // A failure here is logged and the copy is still tried below.
                                Directory.CreateDirectory(path);
                            }
                        }
                        catch (Exception exc)
                        {
                            MyPhotoIndex.Utilities.Logger.Log(exc);
                        }

                        string icfid = DataAccessProvider.Instance.GetDbIndexId();
                        path = System.IO.Path.Combine(path, icfid);
                        path = Path.ChangeExtension(path, "icf");
                        if (!File.Exists(path) && File.Exists(icfPath))
                        {
                            File.Copy(icfPath, path);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log(exception);
                }
            }

            // In DBVersion 4:
            // ISavedQuery and SavedQuery was changed to store its XML in the database.
            if (version < 4)
            {
                // Moves every saved query out of the settings into the saved-query collection. It
                // then clears and saves the settings, so the queries are not moved twice.
                List<SavedQuery> savedQueries = ApplicationSettings.Default.SavedQueries;
                foreach (SavedQuery savedQuery in savedQueries)
                {
                    Singleton<SavedQueriesCollection>.Instance.Save(savedQuery);
                }
                ApplicationSettings.Default.SavedQueries.Clear();
                ApplicationSettings.Default.Save();
            }

            // Written whatever the starting version was, so steps already applied are not repeated
            // on the next start.
            dataAccessProvider.SetDbVersionNumber(PhotoIndexUpgrader.m_dbVersion);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        public bool ImageCacheNeedUpgrade()
        {
            return Singleton<Storage>.Instance.ImageCacheNeedUpgrade();
        }

        public void UpgradeImageCache(MyPhotoIndex.Controls.AsyncProgressForm progressForm)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Must be set before the handler is attached, since the handler reads this field.
            m_progressForm = progressForm;

            EventHandler<ImageCollectionProgressEventArgs> progressHandler = new EventHandler<ImageCollectionProgressEventArgs>(Instance_ImageCollectionProgressEvent);
            Singleton<Storage>.Instance.ImageCollectionProgressEvent += progressHandler;
            Singleton<Storage>.Instance.UpgradeImageCache();
            // Detached after the upgrade so later progress events from the shared Storage instance
            // no longer reach this upgrader.
            Singleton<Storage>.Instance.ImageCollectionProgressEvent -= progressHandler;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        void Instance_ImageCollectionProgressEvent(object sender, ImageCollectionProgressEventArgs e)
        {
            if (m_progressForm != null)
            {
                // Sets Maximum before Value so the new value is measured against the new range. A
                // null form makes the event a no-op.
                m_progressForm.Maximum = e.Maximum;
                m_progressForm.Value = e.Value;
            }
        }
    }
}
