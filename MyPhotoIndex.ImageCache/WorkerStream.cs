/*
 * Wraps a read-write FileStream that belongs to a pool. Dispose puts this object back into the
 * shared list and releases one semaphore count instead of closing the stream, so the same handle
 * is used again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace MyPhotoIndex.ImageCache
{
    class WorkerStream : IDisposable
    {
        Semaphore m_semaphore;
        FileStream m_stream;
        List<WorkerStream> m_workerStreams;

        public FileStream Stream
        {
            get { return m_stream; }
        }

        public void Dispose()
        {
            lock (m_workerStreams)
            {
                m_workerStreams.Add(this);
            }
            m_semaphore.Release();
        }

        public WorkerStream(string path, List<WorkerStream> workerStreams, Semaphore semaphore)
        {
            m_stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            if (m_stream.Length == 0)
            {
                // An empty file gets a single zero 32-bit integer.
                BinaryWriter sw = new BinaryWriter(m_stream);
                sw.Write(0);
            }
            m_semaphore = semaphore;
            m_workerStreams = workerStreams;
        }

    }
}
