/*
 * Base for packets that carry their own bytes and may also hold a nested IDataPacket. Reading Data
 * returns the own bytes alone, or, once a nested packet is set, a new list with the own bytes
 * followed by the nested packet's bytes. Setting Data drops the nested packet. Setting Packet
 * keeps Data and calls the PacketChanged hook.
 */
#region Using

using System.Collections.Generic;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public abstract class DataPacket
    {
        #region Constructors
        protected DataPacket()
        {
            // The assignment goes through the virtual SetData, so a subclass override runs here,
            // before the subclass constructor body.
            Data = new List<byte>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// While a nested packet is set, the getter builds a fresh list, so changing that list does
        /// not change the stored bytes.
        /// </summary>
        public List<byte> Data
        {
            get { return GetData(); }
            set { SetData(value); }
        }

        public IDataPacket Packet
        {
            get { return m_Packet; }
            set
            {
                m_Packet = value;

                PacketChanged();
            }
        }

        #endregion

        #region Methods and Functions
        /// <summary>
        /// With a nested packet set, this returns only that packet's bytes, unlike Data, which puts
        /// the own bytes first.
        /// </summary>
        public virtual IEnumerable<byte> ToEnumerable()
        {
            if (Packet != null)
            {
                return Packet.ToEnumerable();
            }

            return Data;
        }

        /// <summary>
        /// By default there is no encrypted form: the getter returns an empty list and the setter
        /// ignores its value.
        /// </summary>
        public virtual List<byte> EncryptedData
        {
            get { return new List<byte>(); }
            set { }
        }

        protected virtual void SetData(List<byte> value)
        {
            m_Data = value;
            m_Packet = null;
        }

        protected virtual List<byte> GetData()
        {
            return m_Packet != null ? GetDataAndPacket() : m_Data;
        }

        protected virtual void PacketChanged()
        {
        }

        private List<byte> GetDataAndPacket()
        {
            var tempList = new List<byte>(m_Data);

            tempList.AddRange(m_Packet.ToEnumerable());

            return tempList;
        }
        #endregion

        #region Fields and Constants
        private IDataPacket m_Packet;

        protected List<byte> m_Data;
        #endregion
    }
}
