using System;
using MyPhotoIndex.Interfaces;

namespace MyPhotoIndex
{
    /// <summary>
    /// A background process's progress, as the program and the plug-ins report it through
    /// ApplicationContext.ProcessProgress. While Running it is listed in ActiveProcesses.
    /// </summary>
    public class ActiveProcess : IProcessProgress
    {
        private int m_processId;
        private int m_maximum;
        private int m_value;
        private string m_processDescription = string.Empty;
        private bool m_running;
        private bool m_isInfinite;
        private string m_processMessage = string.Empty;
        private ProcessStats m_stats;

        public ActiveProcess()
        {
            m_stats = new ProcessStats(this);
        }

        public int ProcessId
        {
            get { return m_processId; }
            set { m_processId = value; }
        }

        public int Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; }
        }

        public int Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public string ProcessDescription
        {
            get { return m_processDescription; }
            set { m_processDescription = value; }
        }

        /// <summary>
        /// Starting the process lists it and starts its clock; stopping it takes it off the list.
        /// </summary>
        public bool Running
        {
            get { return m_running; }
            set
            {
                if (value == m_running)
                {
                    return;
                }

                m_running = value;
                if (m_running == true)
                {
                    m_stats.Start();
                    Singleton<ActiveProcesses>.Instance.Add(this);
                }
                else
                {
                    Singleton<ActiveProcesses>.Instance.Remove(this);
                }
            }
        }

        public bool IsInfinite
        {
            get { return m_isInfinite; }
            set { m_isInfinite = value; }
        }

        public string ProcessMessage
        {
            get { return m_processMessage; }
            set { m_processMessage = value; }
        }

        public ProcessStats Stats
        {
            get { return m_stats; }
        }
    }
}
