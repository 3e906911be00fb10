/*
 * Transmit packet variant whose data is the inherited m_Data list: GetData returns that list
 * itself, and AddData appends its bytes to the caller's list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitCVxxV2 : DataPacketTransmitCVxx
    {
        public override void AddData(List<byte> data)
        {
            data.AddRange(m_Data);
        }

        protected override List<byte> GetData()
        {
            return m_Data;
        }
    }
}
