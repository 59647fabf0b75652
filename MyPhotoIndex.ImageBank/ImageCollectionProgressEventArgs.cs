using System;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// How far a long image collection job (loading, cache upgrade) has got: Value of Maximum.
    /// </summary>
    public class ImageCollectionProgressEventArgs : EventArgs
    {
        private int m_maximum;
        private int m_value;

        public ImageCollectionProgressEventArgs(int maximum, int value)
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
