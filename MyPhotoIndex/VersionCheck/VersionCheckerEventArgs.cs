using System;
using MyPhotoIndex.UpdateCheckServiceProxy;

namespace MyPhotoIndex.VersionCheck
{
    /// <summary>
    /// The answer of an update check: ProgramInfo is null when the service could not be asked.
    /// </summary>
    public class VersionCheckerEventArgs : EventArgs
    {
        private bool m_newVersionExists;
        private UpdateInfo m_programInfo;
        private Object m_tag;

        public bool NewVersionExists
        {
            get { return m_newVersionExists; }
            set { m_newVersionExists = value; }
        }

        public UpdateInfo ProgramInfo
        {
            get { return m_programInfo; }
            set { m_programInfo = value; }
        }

        public Object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
    }
}
