/*
 * Keeps a timestamped, readable trail of communication steps for one unit and writes it out as one
 * warning trace only when needed. Each line gets the local time as a prefix, and Add with an
 * action type also maps the type to a display text. An offline action marks the log, so Close
 * traces the whole buffer before emptying it. Subclasses supply the OID, which the logger uses to
 * decide when to start a new log.
 */
using System;
using System.Text;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger
{
    public abstract class CommunicationLogBase
    {
        protected readonly ISyvotoTraceSource m_Tracer;
        /// <summary>
        /// Holds every logged line, one per AppendLine, and is emptied only by Close.
        /// </summary>
        protected readonly StringBuilder m_Actions;
        /// <summary>
        /// Set by the first offline action and never reset here, so any later Close of this log
        /// traces.
        /// </summary>
        protected bool m_TraceIt;
        protected ControlUnitCommunicationLogType m_LastAction;

        public abstract long OID { get; }

        protected CommunicationLogBase(ISyvotoTraceSource tracer, string name)
        {
            m_Tracer = tracer;
            // The buffer must exist before the Add call below writes the first line.
            m_Actions = new StringBuilder();
            m_LastAction = ControlUnitCommunicationLogType.None;
            m_TraceIt = false;
            Add("Log created for " + name);
        }

        protected abstract bool IsOnline();

        public void Add(ControlUnitCommunicationLogType action, string additionalInfo = "")
        {
            // Only ControlUnitOffline and LocalityOffline make the log worth tracing; other
            // actions just add text.
            if (IsOffline(action))
            {
                m_TraceIt = true;
            }
            m_LastAction = action;

            Add(GetLogText(action, additionalInfo));
        }

        public void Add(string text)
        {
            // Example line: "14:03:07.045: Poll response: ok".
            m_Actions.AppendLine($"{GetTime()}: {text}");
        }

        public void Close()
        {
            if (m_TraceIt)
            {
                // The trace runs before the clear so the warning holds the full trail.
                this.TraceIt();
            }

            m_Actions.Clear();
        }

        private bool IsOffline(ControlUnitCommunicationLogType action)
        {
            return action == ControlUnitCommunicationLogType.ControlUnitOffline ||
                   action == ControlUnitCommunicationLogType.LocalityOffline;
        }

        private string GetLogText(ControlUnitCommunicationLogType action, string additionalInfo)
        {
            var actionText = GetActionName(action);
            // A null additionalInfo is not equal to "", so it yields text such as "Poll: " with
            // nothing after the colon.
            if (additionalInfo != "")
            {
                actionText += ": " + additionalInfo;
            }

            return actionText;
        }

        private string GetActionName(ControlUnitCommunicationLogType action)
        {
            switch (action)
            {
                case ControlUnitCommunicationLogType.PollRequest:
                    return "Poll";
                case ControlUnitCommunicationLogType.PollResponse:
                    return "Poll response";
                case ControlUnitCommunicationLogType.CheckRequest:
                    return "Check";
                case ControlUnitCommunicationLogType.CheckResponce:
                    return "Check response";
                case ControlUnitCommunicationLogType.LocalityCheckRequest:
                    return "Locality Check";
                case ControlUnitCommunicationLogType.LocalityCheckResponse:
                    return "Locality Check response";
                case ControlUnitCommunicationLogType.ControlUnitOffline:
                    return "Controlunit Offline";
                case ControlUnitCommunicationLogType.LocalityOffline:
                    return "Locality Offline";
                case ControlUnitCommunicationLogType.ExpectedResponse:
                    return "Expected response";
                case ControlUnitCommunicationLogType.UnexpectedResponse:
                    return "Unexpected response";
                case ControlUnitCommunicationLogType.ExpectedPacketFinishTimeOut:
                    return "Expected Packet Finish TimeOut";
                case ControlUnitCommunicationLogType.ReceiveDataFinished:
                    return "Received data finished event received";
                default:
                    // Types without a case here, such as StateChanged or SendingData, are written
                    // with their enum name.
                    return action.ToString();
            }
        }

        private string GetTime()
        {
            var now = DateTime.Now;
            // Millisecond is padded to three digits, so 45 ms becomes ".045". The time part
            // follows the current culture's long time format.
            return $"{now.ToLongTimeString()}.{now.Millisecond:D3}";
        }

        public void TraceIt()
        {
            // Does not clear the buffer, so a later Close can trace the same lines again.
            m_Tracer.TraceWarning(DebugInfo.GetMethodInfo(GetTraceText()));
        }

        private string GetTraceText()
        {
            try
            {
                return m_Actions.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
