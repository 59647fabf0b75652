using System;

namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// Scroll range and position a control reports to its scroll bar.
    /// </summary>
    public class ScrollValuesEventArgs : EventArgs
    {
        private int m_maximum;
        private int m_value;

        public ScrollValuesEventArgs(int maximum, int value)
        {
            m_maximum = maximum;
            m_value = value;
        }

        public int Maximum
        {
            get { return m_maximum; }
        }

        public int Value
        {
            get { return m_value; }
        }
    }
}
