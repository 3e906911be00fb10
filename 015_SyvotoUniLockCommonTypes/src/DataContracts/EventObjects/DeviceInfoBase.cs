/*
 * Base for device-info parsers linked into a chain through Successor. GetHandler asks this
 * instance to fill itself from the raw bytes. If it declines, GetHandler passes the same bytes to
 * the successor, and it ends with a new DeviceInfoUnknown when no link accepts them. Subclasses
 * override FillFromDeviceData, whose base version returns false. The protected readers share a ref
 * index that they advance as they read. They return zero once the buffer is used up, and the index
 * then stops advancing.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public abstract class DeviceInfoBase : IDeviceInfoUSB {
        protected DeviceInfoBase() {
            OID = 0;
            ParentOID = 0;
            ProcessorID = 0;
            SoftwareNumber = 0;
            SoftwareVersion = 0;
            SoftwareRevision = DateTime.MinValue;
            Successor = null;
        }

        [DataMember]
        public long OID { get; set; }
        [DataMember]
        public long ParentOID { get; set; }
        [DataMember]
        public byte ProcessorID { get; set; }
        [DataMember]
        public ushort SoftwareNumber { get; set; }
        [DataMember]
        public ushort SoftwareVersion { get; set; }
        [DataMember]
        public DateTime SoftwareRevision { get; set; }

        /// <summary>
        /// This has no DataMember attribute, so the chain link is not serialized with the device
        /// data.
        /// </summary>
        public IDeviceInfoUSB Successor { get; set; }

        public virtual bool FillFromDeviceData(byte[] usbDeviceData) {
            return false;
        }

        /// <summary>
        /// The object returned is the first link that accepts the data, now filled with it.
        /// </summary>
        public IDeviceInfoUSB GetHandler(byte[] deviceData) {
            if (FillFromDeviceData(deviceData)) {
                return this;
            }

            if (Successor != null)
            {
                return Successor.GetHandler(deviceData);
            }
            return new DeviceInfoUnknown();
        }

        protected ushort GetWord(byte[] data, ref int dataIndex) {
            byte h = GetByte(data, ref dataIndex);
            byte l = GetByte(data, ref dataIndex);

            // The high byte comes first, so the bytes 0x12 and 0x34 give 0x1234 = 4660.
            return (ushort)((h * 256) + l);
        }

        protected byte GetByte(byte[] data, ref int dataIndex) {
            byte b = 0;

            if (dataIndex < data.Length) {
                b = data[dataIndex++];
            }

            return b;
        }

        protected DateTime GetSoftwareRevision(byte[] data, ref int dataIndex) {
            try {
                // Two bytes form the year, so 20 and 15 give 2015. An invalid date throws, for
                // example month 0 from a buffer that is too short, and the catch turns that into
                // DateTime.MinValue.
                int year = GetByte(data, ref dataIndex) * 100 + GetByte(data, ref dataIndex);
                byte month = GetByte(data, ref dataIndex);
                byte day = GetByte(data, ref dataIndex);
                return new DateTime(year, month, day);
            }
            catch {
                return DateTime.MinValue;
            }
        }
    }
}
