/*
 * Parses one device record for the DeviceInfoBase chain. The bytes must start with 'P', 'I', 'C'.
 * They are followed by a software number word, a version word, four bytes for century, year, month
 * and day, and a mode byte, so 12 bytes in all. A wrong prefix makes FillFromDeviceData return
 * false, so GetHandler tries the successor. So does a buffer shorter than 12 bytes, or an invalid
 * date. The local CharFromData and ByteFromData throw on a short buffer where the base readers
 * return zero, and the catch turns those throws into false.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class DeviceInfoK17 : DeviceInfoBase {
        public enum OperationModeK17{
            Operation = 0,
            Bootmode = 1,
            /// <summary>
            /// BootMode is an alias with the same value 1, so the two names compare equal.
            /// </summary>
            BootMode = Bootmode
        }

        /// <summary>
        /// This is not a data member, so it is not serialized. Only FillFromDeviceData sets it.
        /// </summary>
        public OperationModeK17 OperationMode { get; private set; }

        public override bool FillFromDeviceData(byte[] usbDeviceData) {
            try {
                int dataIndex = 0;

                // Skip P
                if (CharFromData(usbDeviceData, dataIndex++) != 'P') {
                    return false;
                }

                // Skip I
                if (CharFromData(usbDeviceData, dataIndex++) != 'I') {
                    return false;
                }

                // Skip C
                if (CharFromData(usbDeviceData, dataIndex++) != 'C') {
                    return false;
                }

                // GetWord reads the high byte first, then the result goes through BCDToDec. A
                // buffer cut short here yields zeros, but the next ByteFromData then throws.
                SoftwareNumber    = GetWord(usbDeviceData, ref dataIndex).BCDToDec();
                // Unlike the software number, the version is a plain big-endian word, so the bytes
                // 0x01 and 0x02 give 258.
                SoftwareVersion   = (ushort) (ByteFromData(usbDeviceData, dataIndex++) * 256);
                SoftwareVersion   = (ushort) (SoftwareVersion + ByteFromData(usbDeviceData, dataIndex++));

                int century = Converter.BCDToByte(ByteFromData(usbDeviceData, dataIndex++));
                int year    = Converter.BCDToByte(ByteFromData(usbDeviceData, dataIndex++));
                int month   = Converter.BCDToByte(ByteFromData(usbDeviceData, dataIndex++));
                int day     = Converter.BCDToByte(ByteFromData(usbDeviceData, dataIndex++));

                // Century 20 and year 15 give 2015. A month or day out of range makes the DateTime
                // constructor throw, and the catch below handles it.
                int fullYear = (century * 100) + year;
                
                SoftwareRevision = new DateTime(fullYear, month, day);

                // Only 0x02 selects boot mode. Every other value, including 0x00, means operation.
                if (ByteFromData(usbDeviceData, dataIndex++) == 0X02) { // boot
                    OperationMode = OperationModeK17.Bootmode;
                } else { // main
                    OperationMode = OperationModeK17.Operation;
                }
            }
            catch {
                // This catches the throws from the byte readers and from DateTime, so a failed
                // parse reads as "not my data".
                return false;
            }

            return true;
        }

        private char CharFromData(byte[] usbDeviceData, int byteCount)
        {
            char result = '\0';

            if (byteCount < usbDeviceData.Length)
            {
                // Convert.ToChar maps a byte to the char with the same code, so 0x50 compares
                // equal to 'P'.
                result = Convert.ToChar(usbDeviceData[byteCount]);
            }
            else
            {
                throw new IndexOutOfRangeException("Recived data buffer not long enough");
            }

            return result;
        }

        private byte ByteFromData(byte[] usbDeviceData, int byteCount)
        {
            byte result;

            if (byteCount < usbDeviceData.Length)
            {
                result = usbDeviceData[byteCount];
            }
            else
            {
                throw new IndexOutOfRangeException("Recived data buffer not long enough");
            }

            return result;
        }
    }
}
