/*
 * Holds the addressing fields of a version 2 packet as plain public fields: an address type and
 * length, plus net and unit IDs for the receiver and the sender.
 */
#region Using


#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class CommVer2Addressing
    {
        #region Fields and Constants
        public byte AddressType;

        public byte AddressLength;

        public ushort ReceiverNetID;

        public ushort ReceiverUnitID;

        public ushort SenderNetID;

        public ushort SenderUnitID;
        #endregion
    }
}
