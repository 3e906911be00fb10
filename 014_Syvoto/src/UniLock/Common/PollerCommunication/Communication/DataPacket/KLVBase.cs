using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.SharedLibrary.TypeExtensions;

using System;
using System.Linq;
using System.Text;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class KLVBase
    {
        protected ResponseStatus m_StatusResponse;
        protected int m_DataIndex; // where our data starts
        protected int m_klvLength;
        protected byte[] m_Data;

        public KLVBase()
        {
            m_StatusResponse = new ResponseStatus();
        }

        public KLVBase( ResponseStatus statusResponse )
        {
            m_StatusResponse = statusResponse;
        }

        public ResponseStatus GetStatusResponse()
        {
            return m_StatusResponse;
        }

        protected void HandleKlvDescription()
        {
            m_StatusResponse.Description = ReadString();
        }

        protected void HandleKlvHostname()
        {
            m_StatusResponse.Hostname = ReadString();
        }

        protected void HandleKlvDomainname()
        {
            m_StatusResponse.Domainname = ReadString();
        }

        protected void HandleKlvRegistrationAddress()
        {
            var regisrationAddress = new RegistrationAddressType();

            regisrationAddress.AddressType = m_Data[m_DataIndex];
            if (regisrationAddress.AddressType == 0x01)
            {
                regisrationAddress.URL = ReadString( 1 );
            }
            else if (regisrationAddress.AddressType == 0x02) // IPV4
            {
                // -- limited to 4 bytes
                Array.Copy( Enumerable.ToArray( m_Data ), m_DataIndex+1, regisrationAddress.IPV4, 0, 4 );
            }
            else if (regisrationAddress.AddressType == 0x03) // IPV6
            {
                // -- limited to 16 bytes
                Array.Copy( Enumerable.ToArray( m_Data ), m_DataIndex+1, regisrationAddress.IPV6, 0, 16 );
            }
            m_StatusResponse.RegistrationAddress = regisrationAddress;
        }

        /// <summary>
        /// klvDNSNameTag should be gone with Receiver >= ver 2.0, use KV18 in the
        /// StatusResponse instead.
        /// </summary>
        protected void HandleKlvdnsName()
        {
            var dnsName = new DnsNameType();
            var statusCodeByte = m_Data[m_DataIndex];
            if (Enum.IsDefined( typeof( DNSRegistrationCode ), (int)statusCodeByte))
            {
                dnsName.StatusCode = (DNSRegistrationCode)statusCodeByte;
                if (dnsName.StatusCode == DNSRegistrationCode.NameRegistered) // if registered, the name follows
                {
                    dnsName.Name = ReadString( 1 );
                }
            }
            m_StatusResponse.DNSName = dnsName;
        }

        protected void HandleKlvmacAddress()
        {
            // 00 00 00 12 d7 28 
            // -- limited to 6 bytes
            Array.Copy( m_Data, m_DataIndex, m_StatusResponse.MacAddress, 0, 6);
        }

        /// <summary>
        /// Types : Ver2IPFlag | FlagType, e.g.
        /// Value : UnsignBit8 | U1, e.g. b7=0; always 0, reserved for future use.
        /// Value : UnsignBit8 | U1, e.g. b6=0; 0=Static IPv4 address not used, ipv_static_ip will be ignored; 1=Static IPv4 address used, ipv_static_ip set by user.
        /// Value : UnsignBit8 | U1, e.g. b5=0; 0=Static DNS server IPv4 address not used, ipv_dns_server will be ignored; 1=Static DNS server IPv4 address used, ipv4_dns_server set by user.
        /// Value : UnsignBit8 | U1, e.g. b4-b0=0; always 0, reserved for future use.
        /// </summary>
        protected void HandleKlvipFlag()
        {
            // 00 

            var flags = m_Data[ m_DataIndex ];
            m_StatusResponse.IPFlag = new Ver2IPFlagType();

            if ((flags & 0x40) != 0x00)
            {
                m_StatusResponse.IPFlag.StaticIP = true; // static ip is 1
            }
            if ((flags & 0x20) != 0x00)
            {
                m_StatusResponse.IPFlag.StaticDNS = true; // static dns is 1
            }
        }

        /// <summary>
        /// Set the structure ipStaticSetupType to indicate that the device
        /// is using static IP
        /// Types : UnsignBit32 [4] | IPBytes [4]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=127 [127, 0, 0, 1]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0] 
        /// </summary>
        protected void HandleKlvStaticIpv4()
        {
            // IP adresses are converted to uint in LSB first order 
            // klv length=12
            // 7f 00 00 01  ff ff ff 00  00 00 00 00 
            // -- limited to 4 bytes

            Array.Copy( m_Data, m_DataIndex, m_StatusResponse.StaticIPSetup.IPAddress, 0, 4 );
            Array.Copy( m_Data, m_DataIndex + 4, m_StatusResponse.StaticIPSetup.Netmask, 0, 4 );
            Array.Copy( m_Data, m_DataIndex + 8, m_StatusResponse.StaticIPSetup.Gateway, 0, 4 );
        }

        /// <summary>
        /// Set the structure ipCurrentSetupType to indicate that the device
        /// is using static IP
        /// Types : UnsignBit32 [4] | IPBytes [4]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=127 [127, 0, 0, 1]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0] 
        /// </summary>
        protected void HandleKlvCurrentIpv4()
        {
            // uint IP converted to bytes 
            // klv length=12
            // c0 a8 c8 82  ff ff ff 00  00 00 00 00 
            // -- limited to 4 bytes

            Array.Copy( m_Data, m_DataIndex, m_StatusResponse.CurrentIPSetup.IPAddress, 0, 4 );
            Array.Copy( m_Data, m_DataIndex + 4, m_StatusResponse.CurrentIPSetup.Netmask, 0, 4 );
            Array.Copy( m_Data, m_DataIndex + 8, m_StatusResponse.CurrentIPSetup.Gateway, 0, 4 );
        }

        /// <summary>
        /// Set the structure dnsSetupType to indicate that the device
        /// is using static DNS IP
        /// Types : UnsignBit32 [4] | IPBytes [4]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=127 [127, 0, 0, 1]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0] 
        /// </summary>
        protected void HandleKlvStaticDns()
        {
            // server DNS adresses are converted to uint in LSB first order 
            // klv length=8
            // 7f 00 00 01  ff ff ff 00 
            // -- limited to 4 bytes
            Array.Copy( m_Data, m_DataIndex, m_StatusResponse.StaticDNSSetup.Primary, 0, 4 );
            Array.Copy( m_Data, m_DataIndex + 4, m_StatusResponse.StaticDNSSetup.Secondary, 0, 4 );
        }

        /// <summary>
        /// Set the structure dnsSetupType to indicate that the device
        /// is using dynamic DNS IP
        /// Types : UnsignBit32 [4] | IPBytes [4]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=127 [127, 0, 0, 1]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0]
        /// Value : UnsignBit8 | U1, e.g. b31-b0=0 [0, 0, 0, 0] 
        /// </summary>
        protected void HandleKlvCurrentDns()
        {
            // server DNS adresses are converted to uint in LSB first order 
            // klv length=8
            // 7f 00 00 01  ff ff ff 00 
            // -- limited to 4 bytes

            Array.Copy( m_Data, m_DataIndex, m_StatusResponse.CurrentDNSSetup.Primary, 0, 4 );
            Array.Copy( m_Data, m_DataIndex + 4, m_StatusResponse.CurrentDNSSetup.Secondary, 0, 4 );
        }

        /// <summary>
        /// Types : UnsignBit16 | U2, e.g. b15-b0=port
        /// </summary>
        protected void HandleKlvPortNumber()
        {
            m_StatusResponse.PortNumber = (UInt16)(256 * m_Data[m_DataIndex]);
            m_StatusResponse.PortNumber += m_Data[m_DataIndex+1];
        }

        protected void HandleKlvTimeout()
        {
            m_StatusResponse.Timeout = (UInt16)(256 * m_Data[m_DataIndex]);
            m_StatusResponse.Timeout += m_Data[m_DataIndex + 1];
        }

        protected void HandleKlvUpTime()
        {
            // 00 00 ed ee 
            // -- limited to 4 bytes

            m_StatusResponse.UpTimeInSeconds = ReadUInt();
        }

        /// <summary>
        /// Types : UnsignBit32 | U4
        /// </summary>
        protected void HandleKlvCurrentTime()
        {
            // 00 2d b2 c5 
            // -- limited to 4 bytes

            try
            {
                var sec = ReadUInt(); 
                var epoch = new DateTime( 1970, 1, 1, 0, 0, 0 );
                m_StatusResponse.CurrentTime = epoch.AddSeconds( sec );
            }
            catch
            {
                m_StatusResponse.CurrentTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Types : UShortBytes [4]     // byte array
        /// Value : UnsignBit16 | U1, e.g. b15-b0=(0xFF or 0x00)
        /// </summary>
        protected void HandleKlvAccessKeyID()
        {
            // ff ff ff ff 
            // -- limited to 4 bytes
            Array.Copy( m_Data, m_DataIndex, m_StatusResponse.AccessKeyID, 0, 4 );
        }

        /// <summary>
        /// Types : UShortBytes [4]     // byte array
        /// Value : UnsignBit16 | U1, e.g. b15-b0=(0xFF or 0x00)
        /// </summary>
        protected void HandleKlvEncryptionKeyID()
        {
            // ff ff ff ff 
            // -- limited to 4 bytes

            Array.Copy( m_Data, m_DataIndex, m_StatusResponse.EncryptionKeyID, 0, 4 );
        }

        /// <summary>
        /// Types : UnsignBit8 | U1
        /// </summary>
        protected void HandleKlvSoftwareUpdateStatus()
        {
            // status (1): 
            // 1 = none ongoing
            // 2 = ongoing
            // 3 = verifying checksum on software
            // sw revision (12)
            // bytes tranferred (4)
            // ongoing update trans type (1)

            var updateNumber = m_Data[ m_DataIndex ];

            if (Enum.IsDefined( typeof( SoftwareUpdateNumber ), (int)updateNumber ))
            {
                m_StatusResponse.m_FirmwareUpdate = new FirmwareUpdateState();
                m_StatusResponse.m_FirmwareUpdate.StatusNumber = (SoftwareUpdateNumber)(int)updateNumber;

                var totalLength = 1;
                if (m_StatusResponse.m_FirmwareUpdate.StatusNumber == SoftwareUpdateNumber.SwUpdateCheckingChecksum ||
                    m_StatusResponse.m_FirmwareUpdate.StatusNumber == SoftwareUpdateNumber.SwUpdateIdle)
                {
                    totalLength = 12;
                }
                else if (m_StatusResponse.m_FirmwareUpdate.StatusNumber == SoftwareUpdateNumber.SwUpdateInProgress)
                {
                    totalLength = 17;
                }

                if (totalLength <= m_klvLength)
                {
                    if (m_StatusResponse.m_FirmwareUpdate.StatusNumber == SoftwareUpdateNumber.SwUpdateNone)
                    {
                        m_StatusResponse.m_FirmwareUpdate.Busy = false;
                    }
                    else
                    {
                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.SoftwareType = string.Format( "{0}{1}{2}", Convert.ToChar( m_Data[m_DataIndex + 1] ), Convert.ToChar( m_Data[m_DataIndex + 2] ), Convert.ToChar( m_Data[m_DataIndex + 3] ) );
                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.SoftwareNumber = IntExtensions.BCDToDec( ReadUshort( 4 ) );
                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.MajorVersion = m_Data[m_DataIndex + 6].BCDToDec();
                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.MinorVersion = m_Data[m_DataIndex + 7].BCDToDec();

                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.Revision.Decade = m_Data[m_DataIndex + 8];
                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.Revision.Year = m_Data[m_DataIndex + 9];
                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.Revision.Month = m_Data[m_DataIndex + 10];
                        m_StatusResponse.m_FirmwareUpdate.FullSoftware.Revision.Day = m_Data[m_DataIndex + 11];

                        if (m_StatusResponse.m_FirmwareUpdate.StatusNumber == SoftwareUpdateNumber.SwUpdateInProgress)
                        {
                            m_StatusResponse.m_FirmwareUpdate.DataOffset = ReadUInt( 12 );
                            m_StatusResponse.m_FirmwareUpdate.Busy = m_Data[m_DataIndex + 16] != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// New in Ver 2.0 Build 2.0.148, max 1024 bytes
        /// Types : UnsignBit16 | U2
        /// </summary>
        protected void HandleKlvDataCounters()
        {
            DataCounters counters = new DataCounters();

            counters.ToPc.Sent.Packets.CopyFromArray(m_Data, m_DataIndex + ( 8 * 0 ), 8, false);        // Ver2CounterToPCCntDataSent1Type32              Value : UnsignBit64 | U8
            counters.ToPc.Received.Packets.CopyFromArray(m_Data, m_DataIndex + ( 8 * 1 ), 8, false);    // Ver2CounterToPCCntDataReceived1Type32          Value : UnsignBit64 | U8
            counters.ToPc.Sent.Bytes.CopyFromArray(m_Data, m_DataIndex + ( 8 * 2 ), 8, false);          // Ver2CounterToPCTotalSent1Type32                Value : UnsignBit64 | U8
            counters.ToPc.Received.Bytes.CopyFromArray(m_Data, m_DataIndex + ( 8 * 3 ), 8, false);
            counters.ToDevices.Sent.Packets.CopyFromArray(m_Data, m_DataIndex + ( 8 * 4 ), 8, false);   // Ver2CounterCntDataSent1Type11                  Value : UnsignBit64 | U8
            counters.ToDevices.Received.Packets.CopyFromArray(m_Data, m_DataIndex + ( 8 * 5 ), 8, false);// Ver2CounterCntDataReceived1Type11              Value : UnsignBit64 | U8
            counters.ToDevices.Sent.Bytes.CopyFromArray(m_Data, m_DataIndex + ( 8 * 6 ), 8, false);     // Ver2CounterTotalSent1Type11                    Value : UnsignBit64 | U8
            counters.ToDevices.Received.Bytes.CopyFromArray(m_Data, m_DataIndex + ( 8 * 7 ), 8, false); // Ver2CounterTotalReceived1Type11                Value : UnsignBit64 | U8

            m_StatusResponse.DataCounters = counters;
        }

        private string ReadString( int offset = 0 )
        {
            var sb = new StringBuilder();
            var i = 0;
            while ((m_DataIndex + offset + i < m_Data.Length) && (i + offset < m_klvLength))
            {
                sb.Append( string.Format( "{0}", Convert.ToChar( m_Data[m_DataIndex + offset + i++] ) ) );
            }
            return sb.ToString();
        }

        protected byte ReadByte( int offset = 0 )
        {
            return m_Data[m_DataIndex + offset];
        }

        protected UInt16 ReadUshort( int offset = 0 )
        {
            return (UInt16)(256 * m_Data[m_DataIndex + offset] + m_Data[m_DataIndex + offset + 1]);
        }

        protected UInt32 ReadUInt( int offset = 0 )
        {
            return (UInt32)(0x1000000 * m_Data[m_DataIndex + offset] +
                0x10000 * m_Data[m_DataIndex + offset + 1] +
                0x100 * m_Data[m_DataIndex + offset + 2] +
                m_Data[m_DataIndex + offset + 3]);
        }
    }
}
