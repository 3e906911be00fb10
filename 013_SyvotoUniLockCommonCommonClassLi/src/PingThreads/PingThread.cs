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
            // Starting interval until a ping method sets SleepTime.
            SleepTime = 5000;
            m_MainMethod = function;
            m_ServiceType = serviceType;

            CreateThread();
        }

        public int SleepTime { get; set; }

        public void StartThread()
        {
            // Does nothing while the run handler already reports running.
            if(!m_Running.Running)
            {
                m_Running.Run();
                m_Task.Start();
            }
        }

        /// <summary>
        /// Only calls AbortSleep on the run handler; the task object is kept for a later
        /// StartThread.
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
