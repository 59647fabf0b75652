using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;
using MyPhotoIndex.Interfaces.FileSearch;

namespace MyPhotoIndex.Utilities.FileSearch
{
    /// <summary>
    /// Looks for the files whose names match SearchPattern ("*.jpg;*.png", any case) in the
    /// SearchLocations folders, and in their subfolders with SearchSubfolders, keeping those that
    /// meet every Filter. Hidden and system folders are passed over with IgnoreSystemFolders.
    /// </summary>
    public class FilesSearch
    {
        #region Private Members

        private string m_searchPattern = "*";
        private bool m_searchSubfolders = true;
        private bool m_ignoreSystemFolders = true;
        private List<string> m_searchLocations = new List<string>();
        private ReadOnlyCollection<IFileSearchFilter> m_filter = new List<IFileSearchFilter>().AsReadOnly();
        private StringCollection m_fileList = new StringCollection();
        private Regex m_patternRegex;
        /// <summary>
        /// volatile so a Stop call from another thread is seen by the search loop.
        /// </summary>
        private volatile bool m_stop;

        #endregion

        /// <summary>
        /// Raised on the searching thread for each file kept.
        /// </summary>
        public event EventHandler<FileSearchEventAgs> FilesSearchEvent;

        #region Properties

        public string SearchPattern
        {
            get { return m_searchPattern; }
            set { m_searchPattern = value; }
        }

        public bool SearchSubfolders
        {
            get { return m_searchSubfolders; }
            set { m_searchSubfolders = value; }
        }

        public bool IgnoreSystemFolders
        {
            get { return m_ignoreSystemFolders; }
            set { m_ignoreSystemFolders = value; }
        }

        public List<string> SearchLocations
        {
            get { return m_searchLocations; }
        }

        public ReadOnlyCollection<IFileSearchFilter> Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        /// <summary>
        /// The full paths of the files kept by the last Search.
        /// </summary>
        public StringCollection FileList
        {
            get { return m_fileList; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills FileList; returns early when Stop is called.
        /// </summary>
        public void Search()
        {
            // Reset here, so a Stop made before Search starts has no effect.
            m_stop = false;
            // The same FileList instance is cleared and refilled by every search.
            m_fileList.Clear();

            List<string> patterns = new List<string>();
            foreach (string pattern in m_searchPattern.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // "*.jpg" escapes to "\*\.jpg" and becomes ".*\.jpg"; "?" turns into ".".
                patterns.Add(Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", "."));
            }
            // "*.jpg; *.PNG" gives ^(.*\.jpg|.*\.PNG)$. An empty or all-";" pattern gives ^()$,
            // which keeps no file.
            m_patternRegex = new Regex("^(" + string.Join("|", patterns.ToArray()) + ")$", RegexOptions.IgnoreCase);

            foreach (string location in m_searchLocations)
            {
                // A missing or unreadable location is logged and skipped inside SearchFolder.
                SearchFolder(new DirectoryInfo(location));
            }
        }

        public void Stop()
        {
            m_stop = true;
        }

        #endregion

        #region private methods

        private void SearchFolder(DirectoryInfo folder)
        {
            FileInfo[] files;
            DirectoryInfo[] subFolders;
            try
            {
                files = folder.GetFiles();
                // Both reads share one try, so if the subfolders cannot be listed, this folder's
                // files are skipped too.
                subFolders = m_searchSubfolders ? folder.GetDirectories() : new DirectoryInfo[0];
            }
            catch (Exception ex)
            {
                // A folder that can not be read is passed over.
                Logger.Log(ex);
                return;
            }

            // Ordinal sort by name, so the order is fixed whatever order the file system returns.
            Array.Sort(files, delegate(FileInfo x, FileInfo y) { return string.CompareOrdinal(x.Name, y.Name); });
            foreach (FileInfo file in files)
            {
                if (m_stop)
                {
                    return;
                }

                // Filters run only for names that match the pattern.
                if (m_patternRegex.IsMatch(file.Name) && IsMatch(file))
                {
                    m_fileList.Add(file.FullName);
                    EventHandler<FileSearchEventAgs> handler = FilesSearchEvent;
                    if (handler != null)
                    {
                        // The count is the running total across all folders, not just this one.
                        handler(this, new FileSearchEventAgs(m_fileList.Count, folder.FullName));
                    }
                }
            }

            Array.Sort(subFolders, delegate(DirectoryInfo x, DirectoryInfo y) { return string.CompareOrdinal(x.Name, y.Name); });
            foreach (DirectoryInfo subFolder in subFolders)
            {
                if (m_stop)
                {
                    return;
                }

                // Only subfolders are checked; the search locations themselves are always
                // searched.
                if (m_ignoreSystemFolders && (subFolder.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
                {
                    continue;
                }
                SearchFolder(subFolder);
            }
        }

        private bool IsMatch(FileInfo file)
        {
            // With no filters, every name matching the pattern is kept.
            foreach (IFileSearchFilter filter in m_filter)
            {
                if (!filter.IsMatch(file))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
