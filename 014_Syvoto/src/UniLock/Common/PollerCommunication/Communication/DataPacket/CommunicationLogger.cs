using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Verbose trace of the bytes and steps of the communication with the units.
    /// </summary>
    public static class CommunicationLogger
    {
        public static void TraceString(string text)
        {
            SyvotoTrace.Tracer.TraceVerbose("{0}", text);
        }

        public static void TraceBytes(IEnumerable<byte> bytes)
        {
            var data = bytes.ToArray();
            TraceString(string.Format("{0} bytes: {1}", data.Length, HexStringConverter.ToHexString(data)));
        }

        /// <summary>
        /// Traces the first noOfBytes of a receive buffer.
        /// </summary>
        public static void TraceBytes(int noOfBytes, byte[] bytes)
        {
            TraceBytes(bytes.Take(noOfBytes));
        }
    }
}
