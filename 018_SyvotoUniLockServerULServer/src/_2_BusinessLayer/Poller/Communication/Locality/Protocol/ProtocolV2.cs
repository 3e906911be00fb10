/*
 * Sends and receives the version 2 locality protocol: it builds outgoing request packets and
 * parses the incoming byte stream into packets. Outgoing packets pass through PrepareAndEncrypt,
 * which stamps the security NetID and then encrypts in place. Incoming bytes enter
 * HandleReceivedData. Hunt mode waits for two sync bytes, and data mode then fills a fresh receive
 * packet field by field from its header and payload. A completed packet is validated, raised to
 * listeners and decrypted. It then goes either to relay handling or to HandleUnitPacket, which
 * acts on status, security info and nack replies. The shared key selector from the encryption
 * factory carries time codes and key state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.General;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public abstract class ProtocolV2 : ProtocolBase, IInvalidResponseTransmitProtocol
    {
        /// <summary>
        /// Holds the command's high byte already multiplied by 256, kept between the CommandHigh
        /// and CommandLow bytes of the same header.
        /// </summary>
        private int m_CommandHigh;
        protected ResponsePacketV2 LatestResponse;

        protected const int DataOffset = 12; // Starts with command and string length. Data starts after these bytes.
        /// <summary>
        /// Passed with DataOffset to HandleRelayPacket when a relay packet is forwarded.
        /// </summary>
        protected const int ChecksumSize = 8;


        #region Abstract methods

        /// <summary>
        /// Decides the receive path: relay packets are not raised as received or signalled
        /// finished, and go to HandleRelayPacket instead of HandleUnitPacket.
        /// </summary>
        public abstract bool IsRelayPacket(IDataPacket packet);
        /// <summary>
        /// Called on every completed sync pair, so each frame is parsed into a new packet object.
        /// </summary>
        protected abstract IDataPacketReceiver GetDataPacketForReceive();
        /// <summary>
        /// Turns the 16-bit command number assembled from the two header bytes into a command
        /// object.
        /// </summary>
        protected abstract ProtocolV2Command CreateCommand(int command);
        /// <summary>
        /// Builds the typed response object that HandleUnitPacket casts to a status, security info
        /// or nack response.
        /// </summary>
        protected abstract IResponsePacket GetResponsePacket(IDataPacketReceiverProtocolV2 v2Packet);

        #endregion Abstract methods

        #region Constructors

        /// <summary>
        /// Chains to the two-argument constructor, so UsePcTime is also set true here before the
        /// time controller is stored.
        /// </summary>
        protected ProtocolV2(IEncryptionFactory encryptionFactory, ITimeController timeController, ILiveData liveData)
            : this(encryptionFactory, liveData)
        {
            TimeController = timeController;
        }

        protected ProtocolV2(IEncryptionFactory encryptionFactory, ILiveData liveData)
            : base(encryptionFactory, liveData)
        {
            UsePcTime = true;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Null when no live data is attached, and every 'as' cast on it below then yields null as
        /// well.
        /// </summary>
        public ISecurity Security => m_LiveData?.Security;

        /// <summary>
        /// Both packets must be version 2. The reply is accepted if its command is the one the
        /// request expects, or if the request expects no particular reply.
        /// </summary>
        public override bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            var transmittedPacket2 = transmittedPacket as IDataPacketTransmitProtocolV2;
            var receivedPacket2 = receivedPacket as IDataPacketReceiverProtocolV2;

            if (transmittedPacket2 == null || receivedPacket2 == null)
            {
                return false;
            }

            return (transmittedPacket2.IsExpectedResponse(receivedPacket2.Command) || !transmittedPacket2.HasExpectedResponse());
        }

        public bool UsePcTime { get; set; }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// The iterator is lazy, so each packet is built only when the caller asks for it. If the
        /// security info reply is handled before the enumerator moves on, the set-time packet takes
        /// its time code from the key selector that this reply updated.
        /// </summary>
        public IEnumerable<IDataPacketTransmit> GetVerificationSteps()
        {
            yield return GetSecurityInfoRequest();
            yield return GetSetTimePacket(); 
        }

        public override IDataPacketTransmit GetSecurityInfoRequest()
        {
            var packet = DataPacketTransmitProtocolV2.CreateSecurityInfoRequest(m_EncryptionFactory);
            DebugInfo.GetMethodInfo();
            return PrepareAndEncrypt(packet);
        }

        /// <summary>
        /// A null 'now' is passed through unchanged. The time code is null when the key selector is
        /// not a version 2 selector.
        /// </summary>
        public override IDataPacketTransmit GetSetTimePacket(DateTime? now = null)
        {
            var timeCode = GetTimeCodeFromKeySelector();
            var packet = DataPacketTransmitProtocolV2.CreateSetDateTime(m_EncryptionFactory, Security as ISecurityV2Data, now, timeCode);
            return PrepareAndEncrypt(packet);
        }

        public IDataPacketTransmit GetStatusRequestPacket()
        {
            var packet = DataPacketTransmitProtocolV2.CreateStatusRequest(m_EncryptionFactory);
            return PrepareAndEncrypt(packet);
        }

        public override IDataPacketTransmit GetSetEncryptionKey()
        {
            DebugInfo.AddMethodInfo($"ProtocolV2 - HashCode:{m_EncryptionFactory.GetEncryptionKeySelecter().GetHashCode()}");
            // Uses the current time from TimeController and the key selector's time code, with the
            // version 2 security data as the key source.
            var packet = DataPacketTransmitProtocolV2.CreateSetEncryptionKey(m_EncryptionFactory, Security as ISecurityV2Data, TimeController.GetCurrentTime(), GetTimeCodeFromKeySelector());
            return PrepareAndEncrypt(packet);
        }

        public override IDataPacketTransmit GetSetAccessKey()
        {
            var packet = DataPacketTransmitProtocolV2.CreateSetAccessKey(m_EncryptionFactory, Security as ISecurityV2Data, TimeController.GetCurrentTime(), GetTimeCodeFromKeySelector());
            return PrepareAndEncrypt(packet);
        }

        /// <summary>
        /// Prepare runs first so the NetID is already on the packet when it is handed to
        /// Crypto.Encrypt.
        /// </summary>
        public IDataPacketTransmit PrepareAndEncrypt(IDataPacketTransmit packet)
        {
            Prepare(packet);
            return Encrypt(packet);
        }

        /// <summary>
        /// Builds the same status request as GetStatusRequestPacket.
        /// </summary>
        public IDataPacketTransmit GetCheckUnitPacket()
        {
            var packet = DataPacketTransmitProtocolV2.CreateStatusRequest(m_EncryptionFactory);
            return PrepareAndEncrypt(packet);
        }

        /// <summary>
        /// Requires both packets to be version 2, while IsPacketUsingCurrentProtocol below accepts
        /// a single packet of either direction.
        /// </summary>
        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            return (transmittedPacket is IDataPacketTransmitProtocolV2) && (receivedPacket is IDataPacketReceiverProtocolV2);
        }

        public virtual bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            return (packet is IDataPacketTransmitProtocolV2) || (packet is IDataPacketReceiverProtocolV2);
        }

        /// <summary>
        /// Casts to the concrete packet class and, unlike IsNack, counts a busy nack as a nack too.
        /// </summary>
        public bool IsPacketNack(IDataPacket packet)
        {
            var v2Packet = packet as DataPacketProtocolV2;

            if (v2Packet == null)
            {
                return false;
            }

            return v2Packet.Command == ProtocolV2Command.Nack;
        }

        /// <summary>
        /// The base call runs first. Then each byte goes to hunt or data mode depending on the
        /// current mode, which a byte can change for the next one.
        /// </summary>
        public override void HandleReceivedData(byte[] bytesReceived, int noOfBytes, ushort elapsedMilliseconds, DateTime localityTime)
        {
            base.HandleReceivedData(bytesReceived, noOfBytes, elapsedMilliseconds, localityTime);

            // An exception is traced and ends processing of the rest of this buffer. The receive
            // state stays wherever the failing byte left it.
            try
            {
                for (var i = 0; i < noOfBytes; i++)
                {
                    var databyte = bytesReceived[i];

                    if (IsInHuntMode())
                    {
                        HandleHuntMode(databyte);
                    }
                    else
                    {
                        HandleDataMode(databyte);
                    }
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Exception=" + e.Message + " Source=" + e.Source + ", StackTrace=" + e.StackTrace);
            }
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Reads one header field per byte in a fixed order: address type, address length, optional
        /// IDs, command, string length and then payload.
        /// </summary>
        protected void HandleDataMode(byte databyte)
        {
            var v2Packet = m_DataPacketReceive as IDataPacketReceiverProtocolV2;

            if (v2Packet == null)
            {
                return;
            }

            // Every header byte, including the second length byte, is also collected raw in
            // HeaderData. Payload bytes are not.
            if (HeaderSequence != HeaderSequenceType.Data)
            {
                v2Packet.HeaderData.Add(databyte);
            }

            switch (HeaderSequence)
            {
                case HeaderSequenceType.AddressType:
                    v2Packet.CommAddress.AddressType = databyte;
                    HeaderSequence = HeaderSequenceType.AddressLength;
                    break;
                case HeaderSequenceType.AddressLength:
                    v2Packet.CommAddress.AddressLength = databyte;
                    // An address length of zero skips all four ID fields. Any nonzero value reads
                    // all eight ID bytes, and the value itself is not used as a count.
                    HeaderSequence = v2Packet.CommAddress.AddressLength == 0
                        ? HeaderSequenceType.CommandHigh
                        : HeaderSequenceType.ReceiverNetIdHigh;
                    break;
                case HeaderSequenceType.ReceiverNetIdHigh:
                    // Two-byte fields are big-endian: high byte 0x01 then low byte 0x2C gives 256
                    // * 1 + 44 = 300.
                    v2Packet.CommAddress.ReceiverNetID = (ushort)(256 * databyte);
                    HeaderSequence = HeaderSequenceType.ReceiverNetIdLow;
                    break;
                case HeaderSequenceType.ReceiverNetIdLow:
                    v2Packet.CommAddress.ReceiverNetID += databyte;
                    HeaderSequence = HeaderSequenceType.ReceiverUnitIdHigh;
                    break;
                case HeaderSequenceType.ReceiverUnitIdHigh:
                    v2Packet.CommAddress.ReceiverUnitID = (ushort)(256 * databyte);
                    HeaderSequence = HeaderSequenceType.ReceiverUnitIdLow;
                    break;
                case HeaderSequenceType.ReceiverUnitIdLow:
                    v2Packet.CommAddress.ReceiverUnitID += databyte;
                    HeaderSequence = HeaderSequenceType.SenderNetIdHigh;
                    break;
                case HeaderSequenceType.SenderNetIdHigh:
                    v2Packet.CommAddress.SenderNetID = (ushort)(256 * databyte);
                    HeaderSequence = HeaderSequenceType.SenderNetIdLow;
                    break;
                case HeaderSequenceType.SenderNetIdLow:
                    v2Packet.CommAddress.SenderNetID += databyte;
                    HeaderSequence = HeaderSequenceType.SenderUnitIdHigh;
                    break;
                case HeaderSequenceType.SenderUnitIdHigh:
                    v2Packet.CommAddress.SenderUnitID = (ushort)(256 * databyte);
                    HeaderSequence = HeaderSequenceType.SenderUnitIdLow;
                    break;
                case HeaderSequenceType.SenderUnitIdLow:
                    v2Packet.CommAddress.SenderUnitID += databyte;
                    HeaderSequence = HeaderSequenceType.CommandHigh;
                    break;
                case HeaderSequenceType.CommandHigh:
                    m_CommandHigh = 256 * databyte;
                    HeaderSequence = HeaderSequenceType.CommandLow;
                    break;
                case HeaderSequenceType.CommandLow:
                    // For example, high 0x00 and low 0x05 give command number 5.
                    v2Packet.SetCommand(CreateCommand(m_CommandHigh + databyte));
                    HeaderSequence = HeaderSequenceType.StringLengthHigh;
                    break;
                case HeaderSequenceType.StringLengthHigh:
                    v2Packet.StringLength = (ushort)(256 * databyte);
                    HeaderSequence = HeaderSequenceType.StringLengthLow;
                    break;
                case HeaderSequenceType.StringLengthLow:
                    v2Packet.StringLength += databyte;
                    HeaderSequence = HeaderSequenceType.Data;
                    // Clears leftover payload so Data.Count counts only this frame's bytes against
                    // StringLength.
                    v2Packet.Data.Clear();
                    // A zero length means there is no payload, so the packet is complete as soon
                    // as the header ends.
                    if (v2Packet.StringLength == 0)
                    {
                        ResetReceiveSequence();
                        HandleReceivedPacket(v2Packet);
                    }
                    break;
                case HeaderSequenceType.Data:
                    v2Packet.Data.Add(databyte);
                    // Completion is checked after every byte, so the packet is dispatched on
                    // exactly the StringLength-th payload byte.
                    if (v2Packet.Data.Count >= v2Packet.StringLength)
                    {
                        // The receiver is reset before the packet is handled, so handling runs
                        // with the sequence already restarted. The local reference still points to
                        // the finished packet.
                        ResetReceiveSequence();
                        HandleReceivedPacket(v2Packet);
                    }
                    break;
                default:
                    // An unexpected header state abandons the frame and restarts the sequence.
                    ResetReceiveSequence();
                    break;
            }
        }

        /// <summary>
        /// Looks for the two sync bytes in order. A wrong first byte keeps waiting for the first
        /// byte, and a wrong second byte resets the sequence.
        /// </summary>
        protected void HandleHuntMode(byte databyte)
        {
            if (HeaderSequence == HeaderSequenceType.Sync1)
            {
                if (databyte == 0xF3)
                {
                    HeaderSequence = HeaderSequenceType.Sync2;
                    return;
                }

                HeaderSequence = HeaderSequenceType.Sync1;
                GotoHuntMode();
                return;
            }

            if (HeaderSequence == HeaderSequenceType.Sync2)
            {
                if (databyte == 0xF5)
                {
                    // Only a full sync pair creates a receive packet and switches to data mode.
                    PackageSyncReceived();
                    return;
                }

                ResetReceiveSequence();
                return;
            }

            // Hunt mode in any state other than the two sync states resets the sequence.
            ResetReceiveSequence();
        }
        
        /// <summary>
        /// A None command is traced but still goes through the switch below. Commands without a
        /// case here are ignored unless a subclass overrides this method.
        /// </summary>
        protected virtual void HandleUnitPacket(IDataPacketReceiverProtocolV2 v2Packet)
        {
            if (v2Packet.Command == ProtocolV2Command.None)
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Command none not allowed: {v2Packet}");

            // The response is built before the switch, and each handler casts it to the type it
            // needs, ignoring a mismatch.
            var response = GetResponsePacket(v2Packet);
            try
            {
                switch ((ProtocolV2CommandEnum)v2Packet.Command)
                {
                    case ProtocolV2CommandEnum.Status:
                        HandleStatusResponse(response as ResponsePacketV2);
                        break;
                    case ProtocolV2CommandEnum.SecurityInfo:
                        HandleSecurityInfo(response as ResponsePacketV2);
                        break;
                    case ProtocolV2CommandEnum.Nack:
                        HandleNack(response as ResponsePacketV2);
                        break;
                    case ProtocolV2CommandEnum.None:
                        SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Unknown package received: {v2Packet}");
                        break;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(e.ToString());
            }
        }

        /// <summary>
        /// Copies the device status into a result object. Optional sections that are null
        /// (registration address, DNS name, IP flags, DNS setup) leave the result's defaults
        /// untouched.
        /// </summary>
        protected virtual ResultDataIPUnit GetStatus(ResponseStatus statusResponse)
        {
          
            var resultData = GetStatusResultData();

            resultData.CurrentFirmware = statusResponse.FullSoftware;
            resultData.FirmwareFromDevice = statusResponse.m_FirmwareUpdate;
            resultData.MACAddress = statusResponse.MacAddress;
            resultData.IPAddress = statusResponse.CurrentIPSetup.IPAddress;
            resultData.SubnetMask = statusResponse.CurrentIPSetup.Netmask;
            resultData.Gateway = statusResponse.CurrentIPSetup.Gateway;
            resultData.ServerName = statusResponse.Description;
            resultData.Port = statusResponse.PortNumber;
            resultData.AccessCodeStatus = GetAccessCodeStatus();
            resultData.EncryptionStatus = GetEncryptionKeyStatus();
            resultData.DeviceTimeTicks = statusResponse.CurrentTime.Ticks;
            resultData.Uptime = statusResponse.UpTimeInSeconds;
            resultData.Hostname = statusResponse.Hostname;
            // A blank or whitespace domain name is shown as "-".
            resultData.DomainName = string.IsNullOrWhiteSpace(statusResponse.Domainname) ? "-" : statusResponse.Domainname;
            if (statusResponse.RegistrationAddress != null)
                resultData.RegistrationAddress = statusResponse.RegistrationAddress.ToString();
            if (statusResponse.DNSName != null)
            {
                resultData.RegisteredDnsName = statusResponse.DNSName.NameOrErrorString;
                resultData.RegisteredDNSStatus = statusResponse.DNSName.StatusCode;
            }
            if (statusResponse.IPFlag != null)
            {
                resultData.DynamicIp = statusResponse.IPFlag.DynamicIP;
                resultData.StaticIp = statusResponse.IPFlag.StaticIP;
                resultData.DynamicDns = statusResponse.IPFlag.DynamicDNS;
                resultData.StaticDns = statusResponse.IPFlag.StaticDNS;
            }

            if (statusResponse.CurrentDNSSetup != null)
            {
                var dnsServerAddress = new StringBuilder(statusResponse.CurrentDNSSetup.PrimaryString);
                if (!string.IsNullOrEmpty(statusResponse.CurrentDNSSetup.SecondaryString))
                {
                    dnsServerAddress.AppendFormat(";  {0}", statusResponse.CurrentDNSSetup.SecondaryString);
                }
                resultData.DnsServerAddress = dnsServerAddress.ToString();
            }

            resultData.DataCounters = statusResponse.DataCounters;

            if (m_LiveData != null)
            {
                resultData.OID = m_LiveData.OID;
            }

            var locality = GetLocality();
            if (locality != null)
            {
                resultData.ParentOID = locality.ConnectionSetup.OID;
            }

            resultData.PingTimeMS = ElapsedMilliseconds;
            return resultData;
        }

        /// <summary>
        /// Factory hook so a subclass can supply a derived result type that GetStatus then fills.
        /// </summary>
        protected virtual ResultDataIPUnit GetStatusResultData()
        {
            return new ResultDataIPUnit();
        }

        /// <summary>
        /// A nack whose third data byte is the CV72Busy error code is not reported as a nack. Every
        /// other version 2 nack is.
        /// </summary>
        protected override bool IsNack(IDataPacket packet)
        {
            var packetv2 = packet as IDataPacketReceiverProtocolV2;

            if (packetv2 == null)
            {
                return false;
            }

            try
            {
                // If the packet is not the concrete class, the cast throws. The busy check is then
                // skipped and only the command is compared below.
                var temp = (DataPacketProtocolV2)packet;

                if (temp.Command == ProtocolV2Command.Nack && temp.Data.Count > 2 && temp.Data[2] == (int)NackErrorCodesV2.CV72Busy)
                {
                    return false;
                }
            }
            catch { }

            return (packetv2.Command == ProtocolV2Command.Nack);
        }

        protected override bool IsPacketValid(IDataPacketReceiver packet)
        {
            var packet2 = packet as IDataPacketReceiverProtocolV2;

            return packet2 != null && (packet2.Command != ProtocolV2Command.Unknown || packet2.Command != ProtocolV2Command.None);
        }

        #endregion Protected methods

        #region Private methods


        /// <summary>
        /// Stamps the NetID only when Security is a version 2 security object and the packet is a
        /// version 2 transmit packet. Otherwise the packet is left unchanged.
        /// </summary>
        protected void Prepare(IDataPacketTransmit packet)
        {
            if (Security is ISecurityV2 && (packet is IDataPacketTransmitProtocolV2))
            {
                (packet as IDataPacketTransmitProtocolV2).NetID = (Security as ISecurityV2).NetID;
            }
        }

        /// <summary>
        /// Each sync pair starts a fresh packet at the address type field, so bytes from an earlier
        /// frame are never mixed in.
        /// </summary>
        private void PackageSyncReceived()
        {
            m_DataPacketReceive = GetDataPacketForReceive();
            HeaderSequence = HeaderSequenceType.AddressType;
            GotoDataMode();
        }

        /// <summary>
        /// Packets that are not version 2 or fail IsPacketValid are still raised and signalled
        /// finished, so a waiting sender is released.
        /// </summary>
        private void HandleReceivedPacket(IDataPacketReceiver packet)
        {
            var v2Packet = packet as IDataPacketReceiverProtocolV2;

            if (v2Packet == null || !IsPacketValid(packet))
            {
                HandleInvalidPacket(packet, "ProtocolV2: Invalid packet received - " + m_LiveData?.Name);
                return;
            }

            HandleValidPacket(v2Packet);
        }

        private void HandleInvalidPacket(IDataPacketReceiver packet, string errorText)
        {
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo(errorText);
            RaisePacketReceived(packet);
            SignalDataFinished(packet);
        }

        /// <summary>
        /// Non-relay packets are raised before decryption, so listeners get the packet even if
        /// decryption then fails.
        /// </summary>
        private void HandleValidPacket(IDataPacketReceiverProtocolV2 v2Packet)
        {
            var packetRaised = false;

            try
            {
                if (!IsRelayPacket(v2Packet))
                {
                    RaisePacketReceived(v2Packet);
                    packetRaised = true;
                }

                // A failed decryption throws, which skips HandleDecryptedPacket. The empty catch
                // below absorbs it and any handler exception.
                DecryptPacketAndCheckChecksum(v2Packet);
                HandleDecryptedPacket(v2Packet);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Only packets that were raised are signalled finished. Relay packets are never
                // signalled here.
                if (packetRaised)
                {
                    SignalDataFinished(v2Packet);
                }
            }
        }

        private void HandleDecryptedPacket(IDataPacketReceiverProtocolV2 v2Packet)
        {
            if (IsRelayPacket(v2Packet))
            {
                // Relay packets are forwarded with the payload offset, checksum size and the
                // sender's time code, and are not handled as unit packets.
                HandleRelayPacket(v2Packet, DataOffset, ChecksumSize, GetTimeCode(v2Packet));
                return;
            }

            HandleUnitPacket(v2Packet);
        }

        /// <summary>
        /// Reads the first four encrypted bytes as a big-endian Unix time in seconds. For example,
        /// 00 00 01 00 gives 256 seconds after the epoch. Packets that are not encryptable give
        /// default(DateTime).
        /// </summary>
        private DateTime GetTimeCode(IDataPacketReceiverProtocolV2 packet)
        {
            var timeCode = default(DateTime);

            if (packet.IsEncryptable())
            {
                timeCode = DatetimeExtensions.UnixTimeToDateTime(ArrayExtensions.FromBigEndian(packet.EncryptedData.GetRange(0, 4).ToArray()));
            }

            return timeCode;
        }

        private void DecryptPacketAndCheckChecksum(IDataPacketReceiverProtocolV2 v2Packet)
        {
            // Decryption and checksum failures are reported the same way: a checksum-error event
            // followed by an exception.
            if (!Crypto.Decrypt(v2Packet))
            {
                RaisePacketWithChecksumErrorReceived();
                throw new UnableToDecryptPacketException("Failed decrypting the packet : " + v2Packet?.ToString());
            }
        }

        /// <summary>
        /// Only the invalid timeframe and CV72Busy error codes raise events. Other nack codes and
        /// non-nack responses are ignored.
        /// </summary>
        private void HandleNack(ResponsePacketV2 response)
        {
            var nack = response as ResponseNegativeAcknowledgeV2;

            if (nack == null)
            {
                return;
            }

            var negativeAcknowledge = nack;
            if (negativeAcknowledge.GetErrorCode() == NackErrorCodesV2.InvalidTimeframe)
            {
                RaiseInvalidTimeframe();
            }
            else if (negativeAcknowledge.GetErrorCode() == NackErrorCodesV2.CV72Busy)
            {
                RaiseCV72Busy();
            }
        }

        /// <summary>
        /// Raises the polling result first, then compares the unit's key IDs with the configured
        /// ones.
        /// </summary>
        private void HandleStatusResponse(ResponsePacketV2 response)
        {
            if (response is ResponseStatus)
            {
                var statusResponse = response as ResponseStatus;
                RaisePollingResult(GetStatus(statusResponse));
                HandleIfKeysAreInvalid(statusResponse);
            }
        }

        private void HandleSecurityInfo(ResponsePacketV2 response)
        {

            //Converts securityInfoResponse to EncryptionKeySelector and SecurityData 
            if (response is ResponseSecurityInfo)
            {
                var securityInfo = response as ResponseSecurityInfo;
                // The unit's public key, time code and key IDs go into the shared key selector.
                // Later outgoing packets read their time code from that selector.
                var encryptionKeySelector = m_EncryptionFactory.GetEncryptionKeySelecter() as IEncryptionKeySelectorV2;
                if (encryptionKeySelector != null)
                {
                    encryptionKeySelector.SecurityData = Security as ISecurityV2Data;
                    encryptionKeySelector.SetPublicKey(securityInfo.PublicKey);
                    encryptionKeySelector.SetTimeCode(securityInfo.TimeCode);
                    encryptionKeySelector.SetKeyIDsFromUnit(securityInfo);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceWarningWithMethodInfo("Wrong or no keySelector type");
                }
                // The key ID check runs even when the key selector has the wrong type.
                HandleIfKeysAreInvalid(securityInfo);
            }
        }

        /// <summary>
        /// Compares the unit's reported key IDs element by element with the configured keys. Both
        /// checks run, so both invalid events can fire for one reply. The valid event fires only
        /// when both IDs match, and nothing fires without version 2 security data.
        /// </summary>
        private void HandleIfKeysAreInvalid(ISecurityV2IDs securityIDs)
        {
            var isValid = true;
            var security = Security as ISecurityV2Data;

            if (security == null)
            {
                return;
            }

            if (!securityIDs.EncryptionKeyID.SequenceEqual(security.EncryptionKey.ID))
            {
                RaiseInvalidEncryptionKey();
                isValid = false;
            }

            if (!securityIDs.AccessKeyID.SequenceEqual(security.AccessCode.ID))
            {
                RaiseInvalidAccessKey();
                isValid = false;
            }

            if (isValid)
            {
                RaiseValidEncryption();
            }
        }
      
        /// <summary>
        /// Wrong takes precedence over present. A selector that is not version 2 reports
        /// NotAccessible.
        /// </summary>
        private EncryptionStatusValue GetEncryptionKeyStatus()
        {
            var encryptionKeySelector = m_EncryptionFactory.GetEncryptionKeySelecter() as IEncryptionKeySelectorV2;

            if (encryptionKeySelector == null)
            {
                return EncryptionStatusValue.NotAccessible;
            }

            EncryptionStatusValue value;

            if (encryptionKeySelector.IsEncryptionKeyWrong())
            {
                value = EncryptionStatusValue.Wrong;
            }
            else
            {
                if (encryptionKeySelector.HasEncryptionKey())
                {
                    value = EncryptionStatusValue.Yes;
                }
                else
                {
                    value = EncryptionStatusValue.No;
                }
            }
            return value;
        }

        /// <summary>
        /// Same precedence as the encryption key status, applied to the access code.
        /// </summary>
        private EncryptionStatusValue GetAccessCodeStatus()
        {
            var encryptionKeySelector = m_EncryptionFactory.GetEncryptionKeySelecter() as IEncryptionKeySelectorV2;

            if (encryptionKeySelector == null)
            {
                return EncryptionStatusValue.NotAccessible;
            }

            EncryptionStatusValue value;

            if (encryptionKeySelector.IsAccessCodeWrong())
            {
                value = EncryptionStatusValue.Wrong;
            }
            else
            {
                if (encryptionKeySelector.HasAccessCode())
                {
                    value = EncryptionStatusValue.Yes;
                }
                else
                {
                    value = EncryptionStatusValue.No;
                }
            }
            return value;
        }

        /// <summary>
        /// Encrypts in place and returns the same instance.
        /// </summary>
        private IDataPacketTransmit Encrypt(IDataPacketTransmit packet)
        {
            Crypto.Encrypt(packet);
            return packet;
        }

        private DateTime? GetTimeCodeFromKeySelector()
        {
            // Null when the key selector is not a version 2 selector.
            return (m_EncryptionFactory.GetEncryptionKeySelecter() as IEncryptionKeySelectorV2)?.GetTimeCodeWithOffset();
        }

        #endregion Private methods
    }
}
