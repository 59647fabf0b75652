using System;
using System.Collections;
using System.Collections.Generic;
using MyPhotoIndex.Interfaces;

namespace MyPhotoIndex
{
    /// <summary>
    /// The background processes running now, reached through Singleton&lt;ActiveProcesses&gt;.
    /// Processes start and stop on other threads, so the list is read through copies.
    /// </summary>
    public class ActiveProcesses : IEnumerable<ActiveProcess>
    {
        private List<ActiveProcess> m_processes = new List<ActiveProcess>();

        public static int Count
        {
            get
            {
                ActiveProcesses processes = Singleton<ActiveProcesses>.Instance;
                lock (processes.m_processes)
                {
                    return processes.m_processes.Count;
                }
            }
        }

        internal void Add(ActiveProcess process)
        {
            lock (m_processes)
            {
                m_processes.Add(process);
            }
        }

        internal void Remove(ActiveProcess process)
        {
            lock (m_processes)
            {
                m_processes.Remove(process);
            }
        }

        public IEnumerator<ActiveProcess> GetEnumerator()
        {
            lock (m_processes)
            {
                return new List<ActiveProcess>(m_processes).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
