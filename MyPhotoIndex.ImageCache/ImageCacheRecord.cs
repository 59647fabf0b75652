/*
 * Holds the four fields of one 20-byte header record, plus a flag that Add reads to decide whether
 * the record count grows.
 */
namespace MyPhotoIndex.ImageCache
{
    public class ImageCacheRecord
    {
        int m_id;
        long m_position;
        /// <summary>
        /// Size -1 marks a freed record.
        /// </summary>
        int m_size;
        /// <summary>
        /// Capacity in bytes of the record's data slot; a reused slot keeps it while Size shrinks.
        /// </summary>
        int m_originalSize;
        /// <summary>
        /// True from both constructors; GetFreeWritePosition clears it on reuse so Add does not
        /// raise the count.
        /// </summary>
        bool m_newRecord;

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public long Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public int Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        public int OriginalSize
        {
            get { return m_originalSize; }
            set { m_originalSize = value; }
        }

        public bool NewRecord
        {
            get { return m_newRecord; }
            set { m_newRecord = value; }
        }

        internal ImageCacheRecord()
        {
            m_newRecord = true;
        }

        internal ImageCacheRecord(int id, long position, int size, int originalSize)
        {
            m_id = id;
            m_position = position;
            m_size = size;
            m_originalSize = originalSize;
            m_newRecord = true;
        }
    }
}
