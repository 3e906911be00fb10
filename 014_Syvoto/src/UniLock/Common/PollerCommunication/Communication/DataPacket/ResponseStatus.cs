/*
 * Collects every field of a device status response: software, names, registration address, DNS
 * name, MAC address, IP and DNS setup, port, timeout, uptime, device time, key IDs, firmware
 * update state and data counters. Init creates every nested object and array, so parsing code can
 * copy bytes straight into them. CopyFrom depends on those objects existing too. Description,
 * Hostname and Domainname are not initialized and stay null until set.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class ResponseStatus : ResponsePacketV2, ISecurityV2IDs
    {
        public ResponseStatus()
        {
            Init();
        }

        public ResponseStatus( ProtocolV2Command command )
            : base( command )
        {
            Init();
        }

        /// <summary>
        /// Must run before CopyFrom or any in-place filling, because those write into the objects
        /// and arrays created here.
        /// </summary>
        private void Init()
        {
            FullSoftware = new FullSoftwareType();
            RegistrationAddress = new RegistrationAddressType();
            DNSName = new DnsNameType();
            // Sized to the byte counts the parsing code copies: six for the MAC address, four for
            // each key ID.
            MacAddress = new Byte[6];
            AccessKeyID = new Byte[4];
            EncryptionKeyID = new Byte[4];
            StaticIPSetup = new IPV4SetupType();
            CurrentIPSetup = new IPV4SetupType();
            StaticDNSSetup = new DnsSetupType();
            CurrentDNSSetup = new DnsSetupType();
            m_FirmwareUpdate = new FirmwareUpdateState();
            IPFlag = new Ver2IPFlagType();
            DataCounters = new DataCounters();
        }

        public IFullSoftware FullSoftware { get; set; }
        public String Description { get; set; }
        public String Hostname { get; set; }
        public String Domainname { get; set; }
        public RegistrationAddressType RegistrationAddress { get; set; }
        public DnsNameType DNSName { get; set; }
        public Byte[] MacAddress { get; set; }

        #region SetupTags
        public Ver2IPFlagType IPFlag { get; set; }
        public IPV4SetupType StaticIPSetup { get; set; }
        public IPV4SetupType CurrentIPSetup { get; set; }
        public DnsSetupType StaticDNSSetup { get; set; }
        public DnsSetupType CurrentDNSSetup { get; set; }
        public UInt16 PortNumber { get; set; }
        /// <summary>
        /// A big-endian 16-bit value from two bytes, so bytes 0x01 0x2C give 300.
        /// </summary>
        public UInt16 Timeout { get; set; } // in access node: devices timeout. in others: when not in use
        #endregion

        public UInt32 UpTimeInSeconds { get; set; }
        /// <summary>
        /// System time on device (epoch)
        /// </summary>
        public DateTime CurrentTime { get; set; }
        public Byte[] AccessKeyID { get; set; }
        public Byte[] EncryptionKeyID { get; set; }
        /// <summary>
        /// A public field, not a property, so it can be replaced as a whole once a firmware update
        /// status is parsed.
        /// </summary>
        public FirmwareUpdateState m_FirmwareUpdate;
        public DataCounters DataCounters;


        /// <summary>
        /// Copies most nested objects through their own CopyFrom, so this instance keeps its own
        /// objects.
        /// </summary>
        protected void CopyFrom( ResponseStatus statusResponse )
        {
            FullSoftware.CopyFrom( statusResponse.FullSoftware );
            Description = statusResponse.Description;
            Hostname = statusResponse.Hostname;
            Domainname = statusResponse.Domainname;
            RegistrationAddress.CopyFrom( statusResponse.RegistrationAddress );
            DNSName.CopyFrom( statusResponse.DNSName );
            // Copies bytes into the existing array; the source must not be longer than six bytes.
            Array.Copy( statusResponse.MacAddress, MacAddress, statusResponse.MacAddress.Length );
            IPFlag.CopyFrom( statusResponse.IPFlag );
            StaticIPSetup.CopyFrom( statusResponse.StaticIPSetup );
            CurrentIPSetup.CopyFrom( statusResponse.CurrentIPSetup );
            StaticDNSSetup.CopyFrom( statusResponse.StaticDNSSetup );
            CurrentDNSSetup.CopyFrom( statusResponse.CurrentDNSSetup );
            PortNumber = statusResponse.PortNumber;
            Timeout = statusResponse.Timeout;
            UpTimeInSeconds = statusResponse.UpTimeInSeconds;
            CurrentTime = statusResponse.CurrentTime;
            // The two key ID arrays are assigned, not copied, so afterwards both responses share
            // the same arrays.
            AccessKeyID = statusResponse.AccessKeyID;
            EncryptionKeyID = statusResponse.EncryptionKeyID;
            m_FirmwareUpdate.CopyFrom( statusResponse.m_FirmwareUpdate );
            DataCounters.CopyFrom( statusResponse.DataCounters );
        }
    }
}
