/*
 * CV12 bootloader receive packet that keeps the received header, data and string length in an
 * inner receiver store. FromByteArray picks the response subtype from the first byte of a raw
 * message. The packet reports itself as not encryptable and without encrypted data.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketReceiverCV12BootLoader : DataPacketCV12Bootloader, IDataPacketReceiver
    {
        /// <summary>
        /// Command stays Unknown until a subtype or the other constructor sets it.
        /// </summary>
        public DataPacketReceiverCV12BootLoader()
        {
            Command = BootloaderCommand.Unknown;
            Init();
        }

        public DataPacketReceiverCV12BootLoader(BootloaderCommand command)
            : this()
        {
            Command = command;
        }

        #region IDataPacketBase Members

        public ushort StringLength
        {
            get { return m_ReceiverData.StringLength; }
            set { m_ReceiverData.StringLength = value; }
        }

        public List<byte> Data
        {
            get { return m_ReceiverData.Data; }
        }

        /// <summary>
        /// Bootloader packets carry no encrypted part: the getter returns a new empty list and the
        /// setter ignores its value.
        /// </summary>
        public List<byte> EncryptedData
        {
            get { return new List<byte>(); }
            set { }
        }

        #endregion IDataPacketBase Members

        #region IDataPacketReceiver Members

        /// <summary>
        /// Returns null when the array has fewer than two bytes or its first byte is neither
        /// handled response, so callers must check for null. Example: an array of at least two
        /// bytes whose first byte is MemoryRegionsResponse gives a MemoryRegionSetup built from the
        /// whole array.
        /// </summary>
        public static DataPacketReceiverCV12BootLoader FromByteArray(byte[] byteArray)
        {
            DataPacketReceiverCV12BootLoader result = null;

            if (byteArray.Length > 1)
            {
                switch ((BootloaderCommand)byteArray[0])
                {
                    case BootloaderCommand.ReadDeviceResponse:
                        result = new BootLoaderReadDeviceResponse(byteArray);
                        break;

                    case BootloaderCommand.MemoryRegionsResponse:
                        result = new MemoryRegionSetup(byteArray);
                        break;
                }
            }

            return result;
        }

        public IEnumerable<byte> ToEnumerable()
        {
            return m_ReceiverData.ToEnumerable();
        }

        public bool IsEncryptable()
        {
            return false;
        }
        #endregion IDataPacketReceiver Members

        public List<byte> HeaderData
        {
            get { return m_ReceiverData.HeaderData; }
            set { m_ReceiverData.HeaderData = value; }
        }
        #region Private Members

        private DataPacketReceiver m_ReceiverData;

        private void Init()
        {
            m_ReceiverData = new DataPacketReceiver();
        }

        #endregion Private Members
    }
}
