using System;

namespace MyPhotoIndex
{
    /// <summary>
    /// Timing of an ActiveProcess since it last started.
    /// </summary>
    public class ProcessStats
    {
        private ActiveProcess m_process;
        private DateTime m_startTime = DateTime.Now;

        internal ProcessStats(ActiveProcess process)
        {
            m_process = process;
        }

        internal void Start()
        {
            m_startTime = DateTime.Now;
        }

        /// <summary>
        /// The time the rest will take at the pace so far; zero while that can't be told (no
        /// known end, or nothing done yet).
        /// </summary>
        public TimeSpan EstimatedTimeLeft
        {
            get
            {
                if (m_process.IsInfinite == true || m_process.Value <= 0)
                {
                    return TimeSpan.Zero;
                }

                double elapsed = (DateTime.Now - m_startTime).TotalSeconds;
                double left = elapsed * (m_process.Maximum - m_process.Value) / m_process.Value;
                return TimeSpan.FromSeconds(Math.Round(Math.Max(left, 0)));
            }
        }
    }
}
