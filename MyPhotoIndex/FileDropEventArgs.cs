/*
 * Carries a list of dropped file paths in an event, and Files returns a fresh array copy of that
 * list on each read.
 */
#region Using Directives
using System;
using System.Collections.Generic;
#endregion

namespace MyPhotoIndex
{
    class FileDropEventArgs : EventArgs
    {
        private List<string> m_fileList = null;

        public FileDropEventArgs(List<string> files)
        {
            this.m_fileList = files;
        }

        public string[] Files
        {
            get { return m_fileList.ToArray(); }
        }
    }
}
