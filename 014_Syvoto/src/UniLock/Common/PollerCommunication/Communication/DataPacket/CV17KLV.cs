/*
 * Parses a run of type-length-value records from a received byte list into a CV17 status response.
 * HandleData copies the bytes into the inherited buffer and walks the records from the given start
 * index. Each record is one type byte, then one length byte, then the value. A handler chosen by
 * the type fills its part of the shared response, and the loop then moves the cursor past the
 * value by the length. The GSM handlers read their fields at fixed offsets within the value.
 */
#region Using

using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class CV17KLV : KLVBase, IKLVHandler
    {
        #region Constructors
        public CV17KLV() 
            : base()
        {
            // Starts from an empty CV17 status that the record handlers fill in.
            m_StatusResponse = new ResponseStatusCV17();
        }

        public CV17KLV(ResponseStatus statusResponse) 
            : base()
        {
            // Builds the CV17 status from an existing ResponseStatus, so parsed records go into a
            // status that already holds data.
            m_StatusResponse = new ResponseStatusCV17(statusResponse);
        }
        #endregion

        #region Methods and Functions
        /// <summary>
        /// dataIndex is the position of the first type byte. Bytes before it are copied but never
        /// parsed.
        /// </summary>
        public void HandleData(List<byte> data, int dataIndex)
        {
            m_Data = new byte[data.Count];
            System.Array.Copy(data.ToArray(), m_Data, data.Count);
            m_DataIndex = dataIndex;

            // Any exception inside the loop is swallowed, so fields filled before it stay set and
            // the method returns normally.
            try
            {
                while (m_DataIndex < m_Data.Length)
                {
                    var type = data[m_DataIndex++];
                    // A type byte in the last position has no length byte, so length 0 is used.
                    // For example, in a 5-byte buffer a type read at index 4 leaves the cursor at
                    // 5, the length is 0, and the loop ends.
                    if (m_DataIndex < m_Data.Length)
                        m_klvLength = m_Data[m_DataIndex++];
                    else
                        m_klvLength = 0;

                    // Type codes with no case, such as 0x14 to 0x1F, are never read. They are only
                    // skipped by their length.
                    switch (type)
                    {
                        case 0x01:
                            HandleKlvDescription();
                            break;

                        case 0x02:
                            HandleKlvHostname();
                            break;

                        case 0x03:
                            HandleKlvDomainname();
                            break;

                        case 0x04:
                            HandleKlvRegistrationAddress();
                            break;

                        case 0x05:
                            HandleKlvdnsName();
                            break;

                        case 0x06:
                            HandleKlvmacAddress();
                            break;

                        case 0x07:
                            HandleKlvipFlag();
                            break;

                        case 0x08:
                            HandleKlvStaticIpv4();
                            break;

                        case 0x09:
                            HandleKlvCurrentIpv4();
                            break;

                        case 0x0A: // 10
                            HandleKlvStaticDns();
                            break;

                        case 0x0B: // 11
                            HandleKlvCurrentDns();
                            break;

                        case 0x0C: // 12
                            HandleKlvPortNumber();
                            break;

                        case 0x0D: // 13
                            HandleKlvTimeout();
                            break;

                        case 0x0E: // 14
                            HandleKlvUpTime();
                            break;

                        case 0x0F: // 15
                            HandleKlvCurrentTime();
                            break;

                        case 0x10: // 16
                            HandleKlvAccessKeyID();
                            break;

                        case 0x11: // 17
                            HandleKlvEncryptionKeyID();
                            break;

                        case 0x12: // 18
                            HandleKlvSoftwareUpdateStatus();
                            break;

                        case 0x13: // 19
                            HandleKlvDataCounters();
                            break;

                        case 0x20: // 32
                            HandleKlvGsmStatus();
                            break;

                        case 0x21: // 33
                            HandleKlvGsmSignalLevel();
                            break;
                    }

                    // Moves past the value. For example, with the type byte at 0 and the length
                    // byte at 1, the cursor is at 2, and a length of 11 for a GSM status puts the
                    // next type byte at 13.
                    m_DataIndex += m_klvLength;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The value layout is a byte at 0, ushorts at 1 and 3, a uint at 5, and bytes at 9 and 10,
        /// so the fields span 11 bytes.
        /// </summary>
        private void HandleKlvGsmStatus()
        {
            GetResponseStatus().GsmStatus.ModulStatus = GetModuleStatus(ReadByte(0));
            GetResponseStatus().GsmStatus.GsmFallOut = ReadUshort(1);
            GetResponseStatus().GsmStatus.GsmRestarts = ReadUshort(3);
            GetResponseStatus().GsmStatus.GsmOnTime = ReadUInt(5);
            GetResponseStatus().GsmStatus.SmsBufferSize = ReadByte(9);
            GetResponseStatus().GsmStatus.UnreadSmsCount = ReadByte(10);
        }

        /// <summary>
        /// Codes 0 to 3 and 253 to 255 have their own states. Any other code, from 4 to 252, maps
        /// to RestartInProgress.
        /// </summary>
        private GSMModuleStatus GetModuleStatus(byte value)
        {
            switch (value)
            {
                case 0:
                    return GSMModuleStatus.GsmOn;
                case 1:
                    return GSMModuleStatus.GsmNotRegistered;
                case 2:
                    return GSMModuleStatus.GsmRegistered;
                case 3:
                    return GSMModuleStatus.GsmRoaming;
                case 253:
                    return GSMModuleStatus.ConnectingToService;
                case 254:
                    return GSMModuleStatus.ConnectedToService;
                case 255:
                    return GSMModuleStatus.PinCodeError;
                default:
                    return GSMModuleStatus.RestartInProgress;
            }
        }

        /// <summary>
        /// The value layout is two single bytes, then five ushorts at offsets 2 to 10, so the
        /// fields span 12 bytes.
        /// </summary>
        private void HandleKlvGsmSignalLevel()
        {
            GetResponseStatus().GsmSignalLevel.CurrentSignalLevel = ReadByte(0);
            GetResponseStatus().GsmSignalLevel.AverageSignalLevel = ReadByte(1);
            GetResponseStatus().GsmSignalLevel.StatInterval_00_04 = ReadUshort(2);
            GetResponseStatus().GsmSignalLevel.StatInterval_05_10 = ReadUshort(4);
            GetResponseStatus().GsmSignalLevel.StatInterval_11_15 = ReadUshort(6);
            GetResponseStatus().GsmSignalLevel.StatInterval_16_20 = ReadUshort(8);
            GetResponseStatus().GsmSignalLevel.StatInterval_21_31 = ReadUshort(10);
        }

        private ResponseStatusCV17 GetResponseStatus()
        {
            // Both constructors store a ResponseStatusCV17, so this cast returns the same object
            // that the handlers fill.
            return m_StatusResponse as ResponseStatusCV17;
        }
        #endregion
    }
}
