/*
 * Binds a communication log to one control point: the log is named after it, reports its OID so
 * the logger can spot a unit switch, and forwards the online check to it.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger
{
    public class ControlUnitCommunicationLog : CommunicationLogBase
    {
        private readonly LDControlPoint m_ControlUnit;

        public ControlUnitCommunicationLog(LDControlPoint controlUnit, ISyvotoTraceSource tracer)
            : base(tracer, controlUnit.Name)
        {
            m_ControlUnit = controlUnit;
        }

        public override long OID => m_ControlUnit.OID;

        protected override bool IsOnline()
        {
            return m_ControlUnit.IsOnline();
        }
    }
}
