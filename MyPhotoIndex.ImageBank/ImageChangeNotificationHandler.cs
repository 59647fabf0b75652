/*
 * Keeps the image library's link status and modification times in step with the files on disk.
 * Init subscribes to device, CD and network notifications, builds an extension regex from the
 * supported image formats and starts one recursive FileSystemWatcher per drive root that holds a
 * library image. Watcher events for library images pass a five-second per-image filter into a
 * queue that a single background thread drains, re-reading the last-updated time of changed files.
 * Device and network changes rebuild the watchers and schedule a throttled full rescan on the
 * thread pool that marks images Absent or Online and refreshes stale times. Init must run before
 * any watcher event is handled, and Dispose stops the watchers and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.Utilities.WindowsManagement;

namespace MyPhotoIndex.ImageBank
{
    public class ImageChangeNotificationHandler : IDisposable
    {
        #region Private Members

        /// <summary>
        /// One watcher per drive root, keyed by the string Path.GetPathRoot returned. Each watcher
        /// covers its whole tree through IncludeSubdirectories, so images on the same drive share
        /// it.
        /// </summary>
        private Dictionary<string, FileSystemWatcher> m_directoryWatchers = new Dictionary<string, FileSystemWatcher>();
        /// <summary>
        /// Filtered watcher events waiting for the processing thread. It is enqueued and dequeued
        /// under m_syncLock.
        /// </summary>
        private Queue<ImageCahngeNotificationPack> m_changesQueue = new Queue<ImageCahngeNotificationPack>();

        /// <summary>
        /// Maps an image Id to the time its last notification was queued. HandleFileCahngeEvent
        /// uses it to drop repeat events for the same image within five seconds.
        /// </summary>
        private Dictionary<int, DateTime> m_changeLog = new Dictionary<int, DateTime>();
        /// <summary>
        /// Guards only the creation of m_changeProcessingThread. The queue and change log use
        /// m_syncLock instead.
        /// </summary>
        private object m_threadSyncLock = new object();
        private object m_syncLock = new object();

        /// <summary>
        /// Time the last full rescan was queued, not the time it finished. Starting at MinValue
        /// lets the first request through the ten-second throttle.
        /// </summary>
        private DateTime m_lastfullScan = DateTime.MinValue;
        /// <summary>
        /// Time of the last watcher rebuild, used by ResetWatchers for the same ten-second
        /// throttle.
        /// </summary>
        private DateTime m_lastWatchersReset = DateTime.MinValue;

        // These are used to get a regex expression to verify which files should be monitored.
        private string[] m_watcherSupportedFileExtentions;
        /// <summary>
        /// Pattern of the form ^.*\.(ext1|ext2)$. With extensions jpg and png it becomes
        /// ^.*\.(jpg|png)$. The extensions are joined as given, without escaping.
        /// </summary>
        private string m_watcherSupportedFileExtentionsString;

        // Threading
        private Thread m_changeProcessingThread;

        /// <summary>
        /// Each handler is kept in a field so that Dispose can remove the same delegate it added.
        /// </summary>
        private EventHandler<DeviceNotifictionEventArgs> m_deviceInsertDelegate;
        private EventHandler<DeviceNotifictionEventArgs> m_deviceRemovedDelegate;

        private EventHandler<DeviceNotifictionEventArgs> m_CDInsertDelegate;
        private EventHandler<DeviceNotifictionEventArgs> m_CDRemovedDelegate;

        private EventHandler<DeviceNotifictionEventArgs> m_networkChangedDelegate;

        #endregion Private Members

        #region Public Methods
        ~ImageChangeNotificationHandler()
        {
            // The finalizer passes false, so Dispose(bool) does nothing here. Watchers and
            // subscriptions are released only by an explicit Dispose().
            Dispose(false);
        }
        public void Init()
        {
            m_deviceInsertDelegate = new EventHandler<DeviceNotifictionEventArgs>(RemovableDevice_DeviceInsertEvent);
            RemovableDevices.DeviceInsertEvent += m_deviceInsertDelegate;

            m_deviceRemovedDelegate = new EventHandler<DeviceNotifictionEventArgs>(RemovableDevice_DeviceRemovedEvent);
            RemovableDevices.DeviceRemovedEvent += m_deviceRemovedDelegate;

            m_CDInsertDelegate = new EventHandler<DeviceNotifictionEventArgs>(RemovableDevice_CDInsertEvent);
            RemovableDevices.CDInsertEvent += m_CDInsertDelegate;

            m_CDRemovedDelegate = new EventHandler<DeviceNotifictionEventArgs>(RemovableDevice_CDRemovedEvent);
            RemovableDevices.CDRemovedEvent += m_CDRemovedDelegate;

            m_networkChangedDelegate = new EventHandler<DeviceNotifictionEventArgs>(RemovableDevice_NetworkChangedEvent);
            RemovableDevices.NetworkStatusEvent += m_networkChangedDelegate;

            // The pattern must be built before WatchImage starts any watcher. Otherwise, an early
            // event would reach Regex.IsMatch with a null pattern.
            m_watcherSupportedFileExtentions = ImageFormatProviders.Default.SupportedImageExtentions;
            m_watcherSupportedFileExtentionsString = @"^.*\.(";

            for (int i = 0; i < m_watcherSupportedFileExtentions.Length; i++)
            {
                m_watcherSupportedFileExtentionsString += m_watcherSupportedFileExtentions[i];
                if (i + 1 < m_watcherSupportedFileExtentions.Length)
                {
                    m_watcherSupportedFileExtentionsString += "|";
                }
            }
            m_watcherSupportedFileExtentionsString += @")$";

            foreach (IImageData imageData in Singleton<Storage>.Instance.UnFiltered.Values)
            {
                WatchImage(imageData);
            }
            // Runs one rescan right away, with no delay, so link statuses reflect the drives
            // present at startup.
            UpdateStorageImageFilesStatus();
        }
        public void ResetWatchers()
        {
            // Throttles rebuilds to one per ten seconds. A burst of device or network events then
            // rebuilds once, and later events in the window do nothing.
            DateTime safeTime = DateTime.Now.Add(new TimeSpan(0, 0, -10));
            if (m_lastWatchersReset.CompareTo(safeTime) < 0)
            {
                m_lastWatchersReset = DateTime.Now;
                // Initial reset may be replaced with more intillegent code. Not sure reseting the watchers list is really needed.
                foreach (FileSystemWatcher watcher in m_directoryWatchers.Values)
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                // Clearing the dictionary lets WatchImage below create fresh watchers for roots
                // that are present again.
                m_directoryWatchers.Clear();

                lock (m_syncLock)
                {
                    // The change log is cleared too, so the first event after a rebuild is never
                    // filtered out by an old timestamp.
                    m_changeLog.Clear();
                }

                // Set up image extentions strings
                m_watcherSupportedFileExtentions = ImageFormatProviders.Default.SupportedImageExtentions;
                // The pattern is rebuilt because the supported extensions are read again and may
                // differ from those used at Init.
                m_watcherSupportedFileExtentionsString = @"^.*\.(";

                for (int i = 0; i < m_watcherSupportedFileExtentions.Length; i++)
                {
                    m_watcherSupportedFileExtentionsString += m_watcherSupportedFileExtentions[i];
                    if (i + 1 < m_watcherSupportedFileExtentions.Length)
                    {
                        m_watcherSupportedFileExtentionsString += "|";
                    }
                }
                m_watcherSupportedFileExtentionsString += @")$";

                // Init watch again
                foreach (IImageData imageData in Singleton<Storage>.Instance.UnFiltered.Values)
                {
                    WatchImage(imageData);
                }
            }
        }
        private void RemovableDevice_CDRemovedEvent(object sender, DeviceNotifictionEventArgs e)
        {
            // CD events trigger a rescan only when the event carries no drive name. An event
            // naming a drive is ignored here.
            if (string.IsNullOrEmpty(e.Drive))
            {
                UpdateStorageImageFilesStatus();
            }
        }
        private void RemovableDevice_CDInsertEvent(object sender, DeviceNotifictionEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Drive))
            {
                UpdateStorageImageFilesStatus();
            }
        }
        private void RemovableDevice_DeviceRemovedEvent(object sender, DeviceNotifictionEventArgs e)
        {
            // The watcher rebuild and the delayed rescan each have their own ten-second throttle.
            // A repeated event may therefore skip one or both of them.
            ResetWatchers();
            // The 15-second delay gives a newly inserted or removed device time to settle before
            // files are checked.
            UpdateStorageImageFilesStatus(new TimeSpan(0, 0, 15));
        }
        private void RemovableDevice_DeviceInsertEvent(object sender, DeviceNotifictionEventArgs e)
        {
            ResetWatchers();
            UpdateStorageImageFilesStatus(new TimeSpan(0, 0, 15));
        }
        private void RemovableDevice_NetworkChangedEvent(object sender, DeviceNotifictionEventArgs e)
        {
            ResetWatchers();
            // Network shares get a shorter five-second delay before the rescan.
            UpdateStorageImageFilesStatus(new TimeSpan(0, 0, 5));
        }
        public void WatchImage(IImageData imageData)
        {
            try
            {
                // Only the root matters. Images anywhere on the same drive reuse one watcher
                // through CreateFileWatcher's key check.
                string pathRoot = Path.GetPathRoot(imageData.FileName);
                DriveInfo di = new DriveInfo(pathRoot);
                if (di != null)
                {
                    // Only fixed, removable and network drives get a watcher. Images on other
                    // drive types, such as CD-ROM, are left unwatched and are tracked only by
                    // rescans.
                    if (di.DriveType == DriveType.Fixed)
                    {
                        CreateFileWatcher(pathRoot);
                    }
                    else if (di.DriveType == DriveType.Removable)
                    {
                        CreateFileWatcher(pathRoot);
                    }
                    else if (di.DriveType == DriveType.Network)
                    {
                        CreateFileWatcher(pathRoot);
                    }
                }
                else
                {
                    imageData.LinkStatus = ImageLinkStatus.Absent;
                }
            }
            catch (Exception ex)
            {
                // A bad path or a root that cannot be watched is logged and skipped, so one image
                // cannot stop Init or ResetWatchers from covering the rest.
                Logger.Log(ex);
            }
        }

        #endregion Public Methods

        #region private methods

        private void CreateFileWatcher(string basePath)
        {
            if (!m_directoryWatchers.ContainsKey(basePath))
            {
                // The constructor throws if the root does not exist. WatchImage catches that, and
                // nothing is added to the dictionary.
                FileSystemWatcher fileSystemWatcher = new FileSystemWatcher(basePath);
                fileSystemWatcher.IncludeSubdirectories = true;
                fileSystemWatcher.Changed += new FileSystemEventHandler(watcher_Changed);
                fileSystemWatcher.Created += new FileSystemEventHandler(watcher_Created);
                fileSystemWatcher.Deleted += new FileSystemEventHandler(watcher_Deleted);
                fileSystemWatcher.Error += new ErrorEventHandler(watcher_Error);
                // Kept before it starts, so a root that can't be watched is tried once, not once
                // per image on it.
                m_directoryWatchers.Add(basePath, fileSystemWatcher);
                fileSystemWatcher.EnableRaisingEvents = true;
            }
        }
        void watcher_Error(object sender, ErrorEventArgs e)
        {
            // Watcher errors such as a buffer overflow are only logged, and the watcher keeps
            // running.
            Logger.Log(e.GetException());
        }

        void watcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // Deleted, Created and Changed events all take the same path. Only the Changed type is
            // acted on later, in ProcessChanges.
            HandleFileCahngeEvent(e);
        }

        void watcher_Created(object sender, FileSystemEventArgs e)
        {
            HandleFileCahngeEvent(e);
        }

        void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            HandleFileCahngeEvent(e);
        }
        /// <summary>
        /// Runs on the watcher's event threads, which is why all queue and log access below is
        /// locked.
        /// </summary>
        private void HandleFileCahngeEvent(FileSystemEventArgs e)
        {
            string path = e.FullPath;
            string extention = Path.GetExtension(path);

            // Path.GetExtension keeps the dot, so ".JPG" is tested and matches ^.*\.(jpg|png)$
            // because IgnoreCase is set. A path with no extension gives an empty string and never
            // matches.
            bool match = Regex.IsMatch(extention, m_watcherSupportedFileExtentionsString, RegexOptions.CultureInvariant | RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (match)
            {
                // Files that are not in the library return null and are ignored.
                IImageData imageData = Singleton<Storage>.Instance.FindByPath(path);
                if (imageData != null)
                {
                    lock (m_syncLock)
                    {
                        DateTime lastNotification = DateTime.MinValue;
                        if (m_changeLog.TryGetValue(imageData.Id, out lastNotification))
                        {

                            // Example: events at 0 s and 3 s for the same image queue only the
                            // first. An event at 6 s is queued and becomes the new reference time.
                            // Dropped events leave the timestamp unchanged.
                            if (lastNotification.CompareTo(DateTime.Now.Add(new TimeSpan(0, 0, -5))) < 0)
                            {
                                m_changesQueue.Enqueue(new ImageCahngeNotificationPack(e, imageData));
                                m_changeLog[imageData.Id] = DateTime.Now;
                                // Starting the thread while m_syncLock is held keeps this check
                                // and the processing thread's exit check from interleaving.
                                InitChangeHandlerThread();
                            }
                        }
                        else
                        {
                            m_changesQueue.Enqueue(new ImageCahngeNotificationPack(e, imageData));
                            m_changeLog.Add(imageData.Id, DateTime.Now);
                            InitChangeHandlerThread();
                        }
                    }
                }
            }
        }
        private void InitChangeHandlerThread()
        {
            // Double-checked so the common case of a thread already running takes no lock. At most
            // one processing thread exists at a time.
            if (m_changeProcessingThread == null)
            {
                lock (m_threadSyncLock)
                {
                    if (m_changeProcessingThread == null)
                    {
                        m_changeProcessingThread = new Thread(ProcessChanges);
                        m_changeProcessingThread.Start();
                    }
                }
            }
        }
        private void ProcessChanges()
        {
            // The one-second pause lets a burst of writes to a file finish before its time is
            // read.
            Thread.Sleep(1000);
            // Created and Deleted packs are dequeued and discarded. A deleted file's link status
            // is left to the next full rescan.
            while (m_changesQueue.Count > 0)
            {
                ImageCahngeNotificationPack changePack;
                lock (m_syncLock)
                {
                    changePack = m_changesQueue.Dequeue();
                }
                if (changePack != null)
                {
                    IImageData imageData = changePack.ImageData;
                    if ((changePack.Event.ChangeType & WatcherChangeTypes.Changed) == WatcherChangeTypes.Changed)
                    {
                        // The time comes from the image's format provider, not from the event.
                        // Update(false, true) then writes it back.
                        DateTime imageDateTime = imageData.FormatProvider.GetImageMediaLastUpdated(imageData.FileName);
                        imageData.LastModified = imageDateTime;
                        imageData.Update(false, true);
                    }
                }
                // A short pause between items spreads the updates out during large batches.
                Thread.Sleep(20);
            }
            // Clearing the field under the queue's lock lets the next notification start a fresh
            // thread once this one has drained the queue; one queued since the last check starts it
            // here.
            lock (m_syncLock)
            {
                m_changeProcessingThread = null;
                if (m_changesQueue.Count > 0)
                {
                    InitChangeHandlerThread();
                }
            }
        }

        /// <summary>
        /// NOTE that InvokeChangedEvent is called ONLY if changes took place, so removable drives designed under the same letter won't flood the system
        /// </summary>
        public void UpdateStorageImageFilesStatus()
        {
            // TimeSpan.MinValue is the marker for no delay, which
            // UpdateStorageImageFilesStatusAsync checks before sleeping.
            UpdateStorageImageFilesStatus(TimeSpan.MinValue);
        }
        public void UpdateStorageImageFilesStatus(TimeSpan delay)
        {
            DateTime safeTime = DateTime.Now.Add(new TimeSpan(0, 0, -10));
            // Allows at most one queued rescan per ten seconds. A request two seconds after the
            // last one is dropped, not postponed.
            if (m_lastfullScan.CompareTo(safeTime) < 0)
            {
                m_lastfullScan = DateTime.Now;

                ThreadPool.QueueUserWorkItem(UpdateStorageImageFilesStatusAsync, delay);
            }
        }
        private void UpdateStorageImageFilesStatusAsync(object state)
        {
            try
            {
                TimeSpan delay = (TimeSpan)state;
                if (delay != TimeSpan.MinValue)
                {
                    Thread.Sleep((int)delay.TotalMilliseconds);
                }
                List<IImageData> list = null;
                // A copy is taken under the collection's lock, so the slow per-file checks below
                // run without holding it.
                lock (Singleton<Storage>.Instance.UnFiltered)
                {
                    list = new List<IImageData>(Singleton<Storage>.Instance.UnFiltered.Values);
                }
                bool exists;
                DateTime lastModified;

                foreach (IImageData imageData in list)
                {
                    try
                    {
                        // Each image is locked while its status and time are read and changed.
                        lock (imageData)
                        {
                            exists = imageData.FormatProvider.Exists(imageData.FileName);
                            if (exists && imageData.LinkStatus != ImageLinkStatus.Absent)
                            {
                                lastModified = imageData.FormatProvider.GetImageMediaLastUpdated(imageData.FileName);
                                // Times are compared only down to the second. For example,
                                // 12:00:05.100 and 12:00:05.900 count as equal and cause no
                                // update.
                                if (imageData.LastModified.Year != lastModified.Year ||
                                    imageData.LastModified.Month != lastModified.Month ||
                                    imageData.LastModified.Day != lastModified.Day ||
                                    imageData.LastModified.Hour != lastModified.Hour ||
                                    imageData.LastModified.Minute != lastModified.Minute ||
                                    imageData.LastModified.Second != lastModified.Second)
                                {
                                    imageData.LastModified = lastModified;
                                    imageData.Update(false, true);
                                    Thread.Sleep(20);
                                }
                            }
                            else if (!exists && imageData.LinkStatus != ImageLinkStatus.Absent)
                            {
                                imageData.LinkStatus = ImageLinkStatus.Absent;
                                imageData.InvokeChangedEvent();
                            }
                            else if (exists && imageData.LinkStatus == ImageLinkStatus.Absent)
                            {
                                imageData.LinkStatus = ImageLinkStatus.Online;
                                imageData.InvokeChangedEvent();
                            }
                        }
                    }
                    catch (FileNotFoundException ex)
                    {
                        Logger.Log(ex);
                        // This path sets Absent without InvokeChangedEvent, so listeners are not
                        // notified of it.
                        imageData.LinkStatus = ImageLinkStatus.Absent;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }

                    // Checked after every image, so a shutdown ends a long scan within one file's
                    // work.
                    if (Singleton<Storage>.Instance.ShuttingDown)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #endregion private methods

        #region IDisposable Members

        /// <summary>
        /// Suppresses finalization because everything the finalizer would reach has already been
        /// released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool dispose)
        {
            if (dispose)
            {
                foreach (FileSystemWatcher watcher in m_directoryWatchers.Values)
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }

                // Unsubscribing stops the device events from calling into this instance after
                // disposal.
                RemovableDevices.DeviceInsertEvent -= m_deviceInsertDelegate;
                RemovableDevices.DeviceRemovedEvent -= m_deviceRemovedDelegate;

                RemovableDevices.CDInsertEvent -= m_CDInsertDelegate;
                RemovableDevices.CDRemovedEvent -= m_CDRemovedDelegate;

                RemovableDevices.NetworkStatusEvent -= m_networkChangedDelegate;
            }
        }

        #endregion IDisposable Members
    }
}
