/*
 * Keeps a pool of 1024 reusable Task objects and a low-priority queue sorted by priority. newTask
 * takes a task out of the free list and resets it, and freeTask puts it back. Both run under one
 * lock. The queue is static, so every TaskManager instance shares it.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Modbus
{
    //the interface to using task
    class TaskManager
    {
        public TaskManager() //constructor
        {
            taskManager();
        }

        private List<Task> m_HPrirotytask = new List<Task>();
        public static List<Task> m_LPrirotytask = new List<Task>();

        private List<Task> m_freeList = new List<Task>();
        private List<Task> m_allocList = new List<Task>();
        // newTask and freeTask run under this lock: the timer, the status poll and click threads share one pool.
        private readonly object m_poolLock = new object();

        public Task newTask()
        {
            lock (m_poolLock)
            {
                // m_freeList is set when the field is declared, so this branch never runs. If all
                // tasks have been handed out and none freed, Last() throws
                // InvalidOperationException.
                if (m_freeList == null)
                {
                    return null;
                }

                //get a pointer
                Task taskPointer = m_freeList.Last();
                //clear
                taskPointer.m_cmdList.Clear();
                // Only the lists, count, progress bounds and completion flag are reset. m_taskId,
                // m_groupId, m_priroty and expectLenth keep their old values, so the caller must
                // set them.
                taskPointer.m_reptCmdList.Clear();

                taskPointer.m_count = 0;
                taskPointer.m_progressBarMin = 0;
                taskPointer.m_progressBarMax = 0;
                taskPointer.m_cpt = false;

                //remove from the m_freeList
                if (m_freeList.Contains(taskPointer))
                {
                    m_freeList.Remove(taskPointer);
                }
                else
                {
                    Console.WriteLine("该任务不存在");
                }

                //return
                return taskPointer;
            }
        }

        //任务管理器
        public void taskManager()
        {
            // Each call adds 1024 more tasks, and the constructor already makes one call.
            for (int i = 0; i < 1024; ++i)
            {
                m_freeList.Add(new Task());
            }
        }

        public void SetLPrirotytask(Task LPrirotytask)
        {
            if (LPrirotytask == null)
            {
                return;
            }

            int currPrirotyLevel = LPrirotytask.priroty();
            int count = m_LPrirotytask.Count();
            for (int i = 0; i < count; i++)
            {
                // The strict < puts a new task after any queued tasks of equal priority. For
                // example, with [0,2,2] a new 2 is appended at the end, and a new 1 goes in at
                // index 1.
                if (currPrirotyLevel < m_LPrirotytask[i].priroty())
                {
                    //insert into the queue
                    m_LPrirotytask.Insert(i, LPrirotytask);
                    return;
                }
            }

            //bigger than all the nodes
            m_LPrirotytask.Add(LPrirotytask);
        }

        public List<Task> GetLPrirotytask()
        {
            // This returns the live static list, not a copy, so callers change the real queue.
            return m_LPrirotytask;
        }

        public void taskInit()
        {
            // Clearing the queues does not return their tasks to m_freeList.
            m_HPrirotytask.Clear();
            m_LPrirotytask.Clear();
        }

        public void freeTask(Task task)
        {
            lock (m_poolLock)
            {
                // This guard stops the same task from being added twice, so newTask's Remove
                // always finds only one copy.
                if (!m_freeList.Contains(task))
                {
                    //add to the free list
                    m_freeList.Add(task);
                }
            }
        }

        public bool isTaskExisted(int taskId)
        {
            foreach (var task in m_LPrirotytask)
            {
                if (task.m_taskId == taskId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
