/*
 * Receive-side packet that adds the header bytes read so far and a string length; the header list
 * starts empty, not null.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketReceiver : DataPacket
    {
        public DataPacketReceiver()
        {
            HeaderData = new List<byte>();
        }

        public List<byte> HeaderData
        { get; set; }

        public ushort StringLength
        { get; set; }
    }
}
