using System;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads
{
    public partial class PingThread
    {
        /// <summary>
        /// Runs the ping method, then sleeps SleepTime, for as long as the run handler runs; an
        /// exception from the ping method is traced and the loop goes on.
        /// </summary>
        void MainLoop()
        {
            while (m_Running.Running)
            {
                try
                {
                    m_MainMethod(m_ServiceType, SleepTime);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning("PingThread::MainLoop  {0}  Exception  {1}", m_ServiceType, ex.Message);
                }
                m_Running.Sleep(SleepTime);
            }
        }
    }
}
