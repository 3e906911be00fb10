
/*
 * Adds a receiver unit ID to a transmit packet. The getter prefers the ID of a
 * DataPacketControlUnit held in Packet and falls back to the stored value, which the copy
 * constructor carries over.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitCVxx : DataPacketTransmit
    {
        public DataPacketTransmitCVxx (DataPacketTransmitCVxx source) : base(source)
        {
            m_ReceiverUnitID = source.m_ReceiverUnitID;
            
        }

        public DataPacketTransmitCVxx()
        {
        }

        public ushort ReceiverUnitID
        {
            get
            {
                var packetControlUnit = this.Packet as DataPacketControlUnit;
                if (packetControlUnit != null)
                {
                    return packetControlUnit.ReceiverUnitID;
                }
                return m_ReceiverUnitID;
            }
            set { m_ReceiverUnitID = value; }
        }

        /// <summary>
        /// Stays 0 until it is set or copied from a source packet.
        /// </summary>
        private ushort m_ReceiverUnitID = 0;
    }
}
