/*
 * Exposes a read-only window of length bytes that starts at a fixed offset in an underlying
 * stream, with positions counted from the window's start. It owns that stream and disposes it
 * along with itself, which is how the FileStream that FindStream opens for each call gets closed.
 */
using System;
using System.IO;

namespace MyPhotoIndex.ImageCache
{
    public class ImageCacheStream : Stream
    {
        private Stream m_stream;
        /// <summary>
        /// Absolute offset of the window's first byte in m_stream.
        /// </summary>
        private long m_position;
        private long m_length;
        private bool m_canRead = true;

        public ImageCacheStream(string fileName, long position, long length)
        {
            m_position = position;
            m_length = length;
            m_stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            if (null == m_stream)
            {
                m_canRead = false;
                return;
            }

            m_stream.Position = position;

        }

        public ImageCacheStream(Stream stream, long position, long length)
        {
            m_position = position;
            m_length = length;
            m_stream = stream;
            if (null == m_stream)
            {
                m_canRead = false;
                return;
            }
            m_stream.Position = position;
        }

        protected override void Dispose(bool disposing)
        {
            if (null != m_stream)
            {
                m_stream.Dispose();
            
            }
            base.Dispose(disposing);
        }
        public override bool CanRead
        {
            get
            {
                return m_canRead;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override void Flush()
        {
            m_stream.Flush();
        }

        public override long Length
        {
            get
            {
                return m_length;
            }
        }

        public override long Position
        {
            get
            {
                // Window-relative: with the window at 20000028, an underlying position of 20004124
                // reads as 4124.
                return m_stream.Position - m_position;
            }
            set
            {
                m_stream.Position = m_position + value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Count is clamped to the bytes left in the window: with length 5000 after reading
            // 4096, a request for 4096 reads at most 904, and 0 at the end.
            return m_stream.Read(buffer, offset, Math.Min(count,(int)( this.Length - Position)));
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // Moves relative to the current window position whatever origin is passed.
            return Position = Position + offset;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
