/*
 * Binds a communication log to one locality live-data object: the log is named after it, uses its
 * OID for the logger's switch check, and forwards the online check to it.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger
{
    public class LocalityCommunicationLog : CommunicationLogBase
    {
        private readonly ILocalityLiveData m_LiveData;

        public LocalityCommunicationLog(ILocalityLiveData liveData, ISyvotoTraceSource tracer)
            : base(tracer, liveData.Name)
        {
            m_LiveData = liveData;
        }

        public override long OID => m_LiveData.OID;

        protected override bool IsOnline()
        {
            return m_LiveData.IsOnline();
        }
    }
}
