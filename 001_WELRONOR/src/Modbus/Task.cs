using System.Collections.Generic;

namespace Modbus
{
    /// <summary>
    /// Instances are pooled by TaskManager. newTask resets only the lists, count, progress bounds
    /// and m_cpt, so ids, priority and expectLenth carry over from the last use.
    /// </summary>
    class Task
    {
        //get a task using a task pool
        public int m_taskId = 0;
        public int m_groupId = 0;
        //task can save diferrent type command
        public List<byte[]> m_cmdList = new List<byte[]>();
        public List<byte[]> m_reptCmdList = new List<byte[]>();
        //count msg in a task
        public int m_count;
        //upload/download completed or not
        public bool m_cpt = false;
        public int m_progressBarMin;
        public int m_progressBarMax;
        /// <summary>
        /// SetLPrirotytask queues lower values first.
        /// </summary>
        public int m_priroty;

        public int priroty()
        {
            return m_priroty;
        }

        public void setPriroty(int priroty)
        {
            m_priroty = priroty;
        }
        //the expect lenth of datagram
        public ushort expectLenth = 0;//default value
    }
}
