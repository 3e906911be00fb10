/*
 * Base for control-unit packets that holds only the receiver unit ID, which subclasses can set.
 * The parameterless constructor sets it to 0, and the copy constructor takes the source's ID.
 */
#region Using

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public abstract class DataPacketControlUnit : IDataPacketControlUnit
    {
        #region Constructors
        protected DataPacketControlUnit()
        {
            ReceiverUnitID = 0;
        }

        protected DataPacketControlUnit(ushort receiverUnitID)
            : this()
        {
            ReceiverUnitID = receiverUnitID;
        }

        protected DataPacketControlUnit(DataPacketControlUnit source)
            : this(source.ReceiverUnitID)
        {
        }
        #endregion

        #region Properties

        public ushort ReceiverUnitID { get; protected set; }
        #endregion
    }
}
