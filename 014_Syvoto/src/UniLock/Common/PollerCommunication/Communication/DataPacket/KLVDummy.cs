/*
 * Placeholder KLV handler that only traces an error; it ignores the data and leaves the status
 * response untouched.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class KLVDummy : KLVBase, IKLVHandler
    {
        public KLVDummy( ResponseStatus statusResponse )
        {
            m_StatusResponse = statusResponse;
        }

        public void HandleData( List<byte> data, int dataIndex )
        {
            // not handled
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo( "KLVDummy should never be used" );
        }
    }
}
