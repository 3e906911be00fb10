#region Using

using System.Collections.Generic;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    ///     Communication can occur directly with the control unit over Ethernet. CV72 protocol commands are used for the
    ///     data. Refer to control unit documentation for the expected response to each command.
    /// </summary>
    public abstract class DataPacketCV72v1 : IDataPacket
    {
        #region Constructors
        public DataPacketCV72v1()
        {
            m_Checksum = null;
        }
        #endregion

        #region Properties

        public abstract List<byte> Data { get; }

        public abstract List<byte> EncryptedData { get; set; }

        public CV72CommandV1 Command { get; set; }

        /// <summary>
        /// While no value has been set, the getter returns GetChecksum, which subclasses can
        /// override to compute one. Once a value is set, that value is returned as it is.
        /// </summary>
        public ushort Checksum
        {
            get
            {
                if (HasCalculatedChecksum())
                {
                    return GetChecksum();
                }

                return m_Checksum ?? 0;
            }
            set { m_Checksum = value; }
        }
        #endregion

        #region Methods and Functions
        public bool IsEncryptable()
        {
            return true;
        }

        public abstract IEnumerable<byte> ToEnumerable();

        protected bool HasCalculatedChecksum()
        {
            // A null stored value means the checksum is computed rather than given.
            return (m_Checksum == null);
        }

        protected virtual ushort GetChecksum()
        {
            return m_Checksum ?? 0;
        }

        public override string ToString()
        {
            return $"CV72v1: Command: {Command}, Data length: {Data.Count} ";
        }
        #endregion

        #region Fields and Constants
        private ushort? m_Checksum;
        #endregion
    }
}
