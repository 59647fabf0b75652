/*
 * Asks a remote update service whether a newer build of the running program exists.
 * CheckForNewerVersionAsync queues the work on a thread-pool thread. The worker calls the static
 * CheckForNewerVersion, which sends the assembly's version with the installation and product ids
 * from the settings and returns the availability flag and details from the first reply entry. The
 * result is raised through VersionCheckResponseEvent on that pool thread, not on the caller's
 * thread. A non-null tag also drives the shared progress indicator for as long as the check runs.
 */
using System;
using System.Reflection;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Settings;
using MyPhotoIndex.UpdateCheckServiceProxy;

namespace MyPhotoIndex.VersionCheck
{
    public class VersionChecker
    {
        public event EventHandler<VersionCheckerEventArgs> VersionCheckResponseEvent;

        public void CheckForNewerVersionAsync()
        {
            CheckForNewerVersionAsync(null);
        }

        public void CheckForNewerVersionAsync(Object tag)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.CheckForNewerVersionAsyncInternal), tag);
        }

        private void CheckForNewerVersionAsyncInternal(Object state)
        {
            // The progress indicator is switched on, in infinite mode, only when a tag was passed.
            // A call from the parameterless overload passes null and leaves the indicator
            // untouched.
            if (state != null)
            {
                Singleton<ApplicationContext>.Instance.ProcessProgress.IsInfinite = true;
                Singleton<ApplicationContext>.Instance.ProcessProgress.Running = true;
            }

            VersionCheckerEventArgs e = new VersionCheckerEventArgs();
            UpdateCheckServiceProxy.UpdateInfo info;
            e.NewVersionExists = VersionChecker.CheckForNewerVersion(out info);
            e.ProgramInfo = info;
            e.Tag = state;

            // Running is cleared before the event fires, so handlers already see progress stopped,
            // while IsInfinite stays set.
            if (state != null)
            {
                Singleton<ApplicationContext>.Instance.ProcessProgress.Running = false;
            }

            // Handlers run on the thread-pool thread. If nothing is subscribed, the result is
            // dropped.
            if (VersionCheckResponseEvent != null)
            {
                VersionCheckResponseEvent(this, e);
            }
        }

        public static bool CheckForNewerVersion(out UpdateCheckServiceProxy.UpdateInfo updateInfo)
        {
            updateInfo = null;
            try
            {
                ProductVersionInfo info = new ProductVersionInfo();
                System.Reflection.Assembly assembly = Assembly.GetExecutingAssembly();
                string currVersion = String.Format("{0}.{1}.{2}", assembly.GetName().Version.Major, assembly.GetName().Version.Minor,
                    assembly.GetName().Version.Build);
                info.Version = currVersion;
                info.InstallationId = ApplicationSettings.Default.InstallationId;
                info.ProductId = ApplicationSettings.Default.ProductId;

                UpdateService service = new UpdateService();
                UpdateCheckServiceProxy.UpdateInfo[] infos = service.ChaeckForUpdates(new ProductVersionInfo[] { info });
                // Only the first reply entry is read, because a single product is sent. An empty
                // reply throws here, and the catch turns that into false.
                updateInfo = infos[0];
                return updateInfo.UpdateAvailable;
            }
            catch (Exception ex)
            {
                // Any failure, such as a network error, a missing setting, an empty reply or a
                // null first entry, is logged and reported as no newer version. In that case
                // updateInfo may be left null.
                Utilities.Logger.Log(ex);
                return false;
            }
        }
    }
}
