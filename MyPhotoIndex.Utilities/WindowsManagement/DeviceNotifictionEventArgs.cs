using System;

namespace MyPhotoIndex.Utilities.WindowsManagement
{
    /// <summary>
    /// Names the drive a device or network notification is about; empty when it is about no one
    /// drive.
    /// </summary>
    public class DeviceNotifictionEventArgs : EventArgs
    {
        private string m_drive;

        public DeviceNotifictionEventArgs(string drive)
        {
            m_drive = drive;
        }

        public string Drive
        {
            get { return m_drive; }
        }
    }
}
