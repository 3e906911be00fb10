/*
 * Records the message exchange with control units or localities, keeping one open log at a time.
 * Calls that name a control point or locality select the log. If the current log has a different
 * OID, it is closed, which traces it when an offline event was seen, and a new log is started.
 * Calls without a unit append to whatever log is current and are ignored while none exists. Logs
 * are matched by OID only, so a control point and a locality with the same OID share one log.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger
{
    public class ControlUnitCommunicationLogger
    {
        private readonly ISyvotoTraceSource m_Tracer;
        /// <summary>
        /// Null until the first call that names a unit; after that it is always the log of the unit
        /// named last.
        /// </summary>
        private CommunicationLogBase m_CurrentLog;

        /// <summary>
        /// Uses SyvotoTraceDummy as the trace sink when no tracer is given.
        /// </summary>
        public ControlUnitCommunicationLogger()
            :this(new SyvotoTraceDummy())
        {
            
        }

        public ControlUnitCommunicationLogger(ISyvotoTraceSource tracer)
        {
            m_Tracer = tracer;
            m_CurrentLog = null;
        }

        public void ControlUnitPollRequest(LDControlPoint controlUnit)
        {
            var log = this.GetCurrentLog(controlUnit);
            log.Add(ControlUnitCommunicationLogType.PollRequest);
        }

        public void ControlUnitCheckRequest(LDControlPoint controlUnit)
        {
            var log = this.GetCurrentLog(controlUnit);
            log.Add(ControlUnitCommunicationLogType.CheckRequest);
        }

        public void ControlUnitPollReply(LDControlPoint controlUnit, string additionalInfo = "")
        {
            var log = this.GetCurrentLog(controlUnit);
            log.Add(ControlUnitCommunicationLogType.PollResponse, additionalInfo);
        }

        public void ControlUnitCheckReply(LDControlPoint controlUnit, string additionalInfo = "")
        {
            var log = this.GetCurrentLog(controlUnit);
            log.Add(ControlUnitCommunicationLogType.CheckResponce, additionalInfo);
        }

        public void LocalityCheckRequest(LDControlPoint controlUnit)
        {
            var log = this.GetCurrentLog(controlUnit);
            log.Add(ControlUnitCommunicationLogType.LocalityCheckRequest);
        }

        public void LocalityCheckRequest(ILocalityLiveData liveData)
        {
            var log = this.GetCurrentLog(liveData);
            log.Add(ControlUnitCommunicationLogType.LocalityCheckRequest);
        }

        /// <summary>
        /// The null-conditional drops the reply when no unit has been named yet, instead of
        /// throwing.
        /// </summary>
        public void LocalityCheckReply()
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.LocalityCheckResponse);
        }

        public void ControlUnitOffline(LDControlPoint controlUnit)
        {
            var log = this.GetCurrentLog(controlUnit);
            // Offline events flag the log, so its whole trail is traced when the logger next
            // switches to another unit.
            log.Add(ControlUnitCommunicationLogType.ControlUnitOffline);
        }

        public void LocalityOffline(LDControlPoint controlUnit)
        {
            var log = this.GetCurrentLog(controlUnit);
            // Written into the control point's log, not into a LocalityCommunicationLog.
            log.Add(ControlUnitCommunicationLogType.LocalityOffline);
        }

        public void ExpectedResponseReceived()
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.ExpectedResponse);
        }

        public void UnexpectedResponseReceived(string text)
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.UnexpectedResponse, text);
        }

        public void ExpectedPacketFinishTimeOut()
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.ExpectedPacketFinishTimeOut);
        }

        public void SendingPacket(string packet)
        {
            var log = this.GetCurrentLog();
            log?.Add($"Sending: {packet}");
        }

        public void ReceiveDataFinished(string text)
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.ReceiveDataFinished, text);
        }

        public void StateChanged(string text)
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.StateChanged, text);
        }

        public void TransmitTimeout()
        {
            var log = this.GetCurrentLog();
            // Traces the current trail at once without closing or clearing it, so later entries
            // keep appending to the same buffer.
            log?.TraceIt();
        }

        public void TransmitControlUnit(string text)
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.TransmitControlUnit, text);
        }

        public void StringReceived(string text)
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.DataReceived, text);
        }

        public void SendData(string text)
        {
            var log = this.GetCurrentLog();
            log?.Add(ControlUnitCommunicationLogType.SendingData, text);
        }

        private CommunicationLogBase GetCurrentLog(LDControlPoint controlUnit)
        {
            // Example: with a log open for OID 7, a call for OID 9 closes log 7 and creates a new
            // one. A later call for 7 then starts a fresh log 7.
            if (m_CurrentLog == null || m_CurrentLog.OID != controlUnit.OID)
            {
                // Close runs before the replacement so the old trail is traced if flagged, then
                // emptied. Within this class, only a switch to another OID closes a log.
                m_CurrentLog?.Close();
                m_CurrentLog = new ControlUnitCommunicationLog(controlUnit, m_Tracer);
            }
            return m_CurrentLog;
        }

        private CommunicationLogBase GetCurrentLog(ILocalityLiveData liveData)
        {
            // Same rule as the control point overload, but the new log is a
            // LocalityCommunicationLog named after the live data.
            if (m_CurrentLog == null || m_CurrentLog.OID != liveData.OID)
            {
                m_CurrentLog?.Close();
                m_CurrentLog = new LocalityCommunicationLog(liveData, m_Tracer);
            }
            return m_CurrentLog;
        }

        private CommunicationLogBase GetCurrentLog()
        {
            return m_CurrentLog;
        }
    }
}
