/*
 * Walks a byte list from a given offset as a chain of type-length-value records and passes each
 * known type to a KLVBase handler, which reads the value at the current position. The constructor
 * passes the status object to the base class. HandleData keeps the position and length in the
 * shared fields m_DataIndex and m_klvLength, so each handler runs while they point at its record's
 * value. Parsing stops at the end of the data or at the first exception.
 */
#region Using

using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Decodes CV72 type-length-value records of types 0x01 to 0x13. It reads the same layout as
    /// CV17KLV but has no GSM records.
    /// </summary>
    public class CV72KLV : KLVBase, IKLVHandler
    {
        #region Constructors
        /// <summary>
        /// The status object goes to the base class as it is, whereas CV17KLV wraps it in a
        /// ResponseStatusCV17.
        /// </summary>
        public CV72KLV(ResponseStatus statusResponse) 
            : base(statusResponse)
        {
        }
        #endregion

        #region Methods and Functions
        /// <summary>
        /// dataIndex is the offset of the first type byte, and bytes before it are ignored. Each
        /// call replaces m_Data and starts again from the new offset.
        /// </summary>
        public void HandleData(List<byte> data, int dataIndex)
        {
            m_Data = new byte[data.Count];
            System.Array.Copy(data.ToArray(), m_Data, data.Count);
            m_DataIndex = dataIndex;

            // Any exception inside the loop ends parsing with no error, and values already decoded
            // stay set.
            try
            {
                // Each record is a type byte, a length byte, and the value. A trailing type byte
                // with nothing after it gets length 0.
                while (m_DataIndex < m_Data.Length)
                {
                    // The type byte comes from the caller's list and the length from the copy,
                    // which hold the same bytes. For example, 0x0C 0x02 0x12 0x34 at index 0 gives
                    // type 0x0C and length 2, and the index moves from 2 to 4 after the handler.
                    var type = data[m_DataIndex++];
                    if (m_DataIndex < m_Data.Length)
                        m_klvLength = m_Data[m_DataIndex++];
                    else
                        m_klvLength = 0;

                    // Unknown types are skipped using their length byte.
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
                    }

                    // This advances by the declared length whatever the handler read.
                    m_DataIndex += m_klvLength;
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
