using System;

namespace MyPhotoIndex.Plugins
{
    /// <summary>
    /// Progress of a transfer that a plugin reports: Value is the part just done of the total.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private int m_value;

        public ProgressEventArgs(int total, int value)
        {
            m_value = value;
        }

        public int Value
        {
            get { return m_value; }
        }
    }
}
