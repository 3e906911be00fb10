/*
 * Transmit packet with a retry delay, an offline retry count, encryption keys and an optional
 * wrapped transmit packet. The retry delay and the retry count are read from the wrapped packet
 * when there is one, and from local fields otherwise. Only the retry delay setter also pushes its
 * value down to the wrapped packet.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmit : DataPacket
    {
        public static ushort DefaultRetryDelay
        {
            get { return 800; }
        }

        public ushort StringLength
        { get; set; }

        private ushort m_RetryDelay;

        public ushort RetryDelay
        {
            get
            {
                if (Packet != null)
                {
                    return Packet.RetryDelay;
                }
                else
                {
                    return m_RetryDelay;
                }
            }
            set
            {
                m_RetryDelay = value;
                if (Packet != null)
                {
                    // Also written into the wrapped packet, so both report the same delay.
                    Packet.RetryDelay = value;
                }
            }
        }

        private byte m_RetriesBeforeOffline;

        public byte RetriesBeforeOffline
        {
            get
            {
                if (Packet != null)
                {
                    return Packet.RetriesBeforeOffline;
                }
                else
                {
                    return m_RetriesBeforeOffline;
                }
            }
            // Sets only the local field, so while a wrapped packet exists, the getter keeps
            // returning that packet's count instead.
            set { m_RetriesBeforeOffline = value; }
        }

        public new IDataPacketTransmit Packet
        {
            // Null when the base packet is not an IDataPacketTransmit.
            get { return base.Packet as IDataPacketTransmit; }
            set { base.Packet = value; }
        }

        public IEncryptionKeys EncryptionKeys
        { get; set; }

        public bool RequiresDelayOnNoResponse
        { get; set; }

        public DataPacketTransmit()
        {
            RetryDelay = DataPacketTransmit.DefaultRetryDelay;
            RetriesBeforeOffline = 2; //Ez ugyebár UniPol olvasónak, de most erre hagyatkozzunk
            RequiresDelayOnNoResponse = true;
        }

        public DataPacketTransmit(DataPacketTransmit packet, ushort pause, byte retries)
            : this()
        {
            // Copies only the given packet's data bytes; its wrapped packet and keys are not
            // taken.
            Data.AddRange(packet.Data);
            RetryDelay = pause;
            RetriesBeforeOffline = retries;
        }

        /// <summary>
        /// Does not chain to the default constructor. It reads the source's getters, so a delay or
        /// count that comes from the source's wrapped packet is copied as a plain value. The
        /// wrapped packet and the encryption keys themselves are not copied.
        /// </summary>
        public DataPacketTransmit(DataPacketTransmit source)
        {
            StringLength = source.StringLength;
            Data = new List<byte>(source.Data);
            RetriesBeforeOffline = source.RetriesBeforeOffline;
            RequiresDelayOnNoResponse = source.RequiresDelayOnNoResponse;
            RetryDelay = source.RetryDelay;
        }

        public virtual int GetUnencryptedDataLength()
        {
            return 0;
        }

        public override string ToString()
        {
            string result = string.Format("Data length: {0}", Data.Count);

            if (Packet != null)
            {
                result += string.Format(", Internal packet: {0}", Packet);
            }

            return result;
        }

        /// <summary>
        /// Appends this packet's Data to the given list, so the argument receives the output.
        /// </summary>
        public virtual void AddData(List<byte> data)
        {
            data.AddRange(Data);
        }

        public void FillUserData(List<byte> data)
        {
            // Null input adds nothing.
            if (data != null)
            {
                Data.AddRange(data);
            }
        }
    }
}
