/*
 * A minimal observer setup. A static CSubject holds a list of CObserver objects, and
 * NotifyObservers calls Update(bool) on each one in the order they were registered.
 * MainWindow_Observer registers itself when it is constructed.
 */
using WELRONOR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using static WELRONOR.Cobserver;

namespace WELRONOR
{
    internal class Cobserver
    {
        public static CSubject m_subject = new CSubject();
        /// <summary>
        /// This creates a Form_Main when Cobserver's static fields are first initialized. setParent
        /// can replace it later.
        /// </summary>
        public static Form_Main m_wid = new Form_Main();

        public class CSubject
        {
            public void AddObserver(CObserver observer)
            {
                // There is no duplicate check, so an observer added twice gets Update twice for
                // each notification.
                m_observerList.Add(observer);
            }
            public void RemoveObserver(CObserver observer)
            {
                if (m_observerList.Contains(observer))
                {
                    m_observerList.Remove(observer);
                    Console.WriteLine("remove obsever");
                }
            }
            public void NotifyObservers(bool subjectData)
            {
                // If an Update call adds or removes observers during this loop, the foreach throws
                // InvalidOperationException.
                foreach (CObserver observer in m_observerList)
                {
                    observer.Update(subjectData);
                }
            }
            private List<CObserver> m_observerList = new List<CObserver>();
        }

        public class MainWindow_Observer : CObserver
        {
            public MainWindow_Observer(CSubject sub)
            {
                // This overwrites the shared static m_subject, so the subject from the last
                // constructed observer is the one that stays.
                m_subject = sub;
                sub.AddObserver(this);
            }

            public void Update(bool commState)
            {
                // Update only writes the state to the console.
                System.Console.WriteLine("xxxxxxx" + commState.ToString());
                

            }

            public void setParent(Form_Main wid)
            {
                m_wid = wid;
            }
        }

        public interface CObserver
        {
            void Update(bool commState);
        }
    }
}
