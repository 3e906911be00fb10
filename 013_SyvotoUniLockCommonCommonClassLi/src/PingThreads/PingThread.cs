/*
 * Wraps one service's ping loop in a long-running task controlled by a run handler. The main
 * method and service type are fixed at construction, and SleepTime starts at 5000 ms.
 */
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Threading;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads
{
    public partial class PingThread : IPingThread
    {
        public Task m_Task;

        readonly MainMethodDelegate m_MainMethod;
        readonly ULServiceType m_ServiceType;
        ThreadRunHandler m_Running;

        public PingThread(MainMethodDelegate function, ULServiceType serviceType)
        {
            SleepTime = 5000;
            m_MainMethod = function;
            m_ServiceType = serviceType;

            CreateThread();
        }

        public int SleepTime { get; set; }

        public void StartThread()
        {
            // A call made while the handler reports running does nothing.
            if(!m_Running.Running)
            {
                m_Running.Run();
                // A task can be started only once, so after the first start a fresh one is created
                // before each restart.
                if(m_Task.Status != TaskStatus.Created)
                    m_Task = new Task(MainLoop, TaskCreationOptions.LongRunning);
                m_Task.Start();
            }
        }

        /// <summary>
        /// Only calls AbortSleep on the run handler; a later StartThread creates a new task
        /// if the current one has already been started.
        /// </summary>
        public void StopThread()
        {
            m_Running.AbortSleep();
        }

        void CreateThread()
        {
            m_Running = new ThreadRunHandler(false);
            m_Task = new Task(MainLoop, TaskCreationOptions.LongRunning);
        }
    }
}
