using System;
using System.Diagnostics;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager
{
    /// <summary>Manages the sending of system info.</summary>
    /// Sends the system info if just changed or changed and the 
    /// system info is enough old according to the MinTimeBetweenSend
    class SystemInfoSender
    {
        private readonly IBusinessLayerFactory m_BizLayer;
        private Stopwatch m_LastInfoSend;
        private TimeSpan m_MinTimeBetweenSend;

        public SystemInfoSender(IBusinessLayerFactory bizLayer)
        {
            m_BizLayer = bizLayer;
            m_MinTimeBetweenSend = TimeSpan.FromSeconds(10);
        }

        /// <summary>The system info is ready to be sent.</summary>
        public void SystemInfoUpdated(SystemStatusInfo systemInfo)
        {
            // Holding the lock across the check and the send stops two threads from both passing
            // the check before the stopwatch is restarted. Updates that arrive inside the window
            // are dropped, not queued.
            lock (this)
            {
                if (IsReadyForSend())
                {
                    SendInfo(systemInfo);
                }
            }
        }

        /// <summary>Sets the minimum elapsed time between sends.</summary>
        public void OnUpdateSpeedChanged(TimeSpan newTimeSpan)
        {
            m_MinTimeBetweenSend = newTimeSpan;
        }

        #region private

        private void SendInfo(SystemStatusInfo systemInfo)
        {
            m_BizLayer.GetServerToClientMessageHandler().SendSystemInfoUpdated(systemInfo);
            // The stopwatch restarts only after the send returns. If the send throws, the next
            // update is still ready to go.
            m_LastInfoSend = Stopwatch.StartNew();
        }

        private bool IsReadyForSend()
        {
            // The 100 ms slack lets an update that arrives slightly early still go out. With the
            // default 10 s, anything 9.9 s or more after the last send is sent. A null stopwatch
            // means nothing has been sent yet, so the first update always goes out.
            var isReadyForSend = m_LastInfoSend == null ||
                                 m_LastInfoSend.Elapsed >= m_MinTimeBetweenSend.Subtract(TimeSpan.FromMilliseconds(100));
            return isReadyForSend;
        }

        #endregion
    }
}
