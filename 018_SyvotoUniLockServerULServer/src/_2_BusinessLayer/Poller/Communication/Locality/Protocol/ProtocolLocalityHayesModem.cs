using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    /// <summary>
    /// This class is the custum modem locality protocol class
    /// </summary>
    public class ProtocolLocalityHayesModem : ProtocolLocalityBase, ILocalityProtocol, ILocalityTransmitProtocol, IInvalidResponseTransmitProtocol, ILocalityReceiveProtocol, IDataReceiveProtocol, IInvalidResponseReceiveProtocol, IPacketAnalyzer
    {
        /// <summary>
        /// Creates the modem locality protocol
        /// </summary>
        /// <param name="encryptionFactory">Factory for the packet encryption</param>
        /// <param name="liveData">Live data of the locality</param>
        public ProtocolLocalityHayesModem(IEncryptionFactory encryptionFactory, ILiveData liveData) : base(encryptionFactory, liveData)
        {
            m_AccessCode = new AccessCodeCV61();
            m_ModemType = ModemType.HayesModem;
        }

        #region Implementation of ILocalityProtocol

        /// <summary>
        /// This function returns the packet that verifies the protocol in use
        /// </summary>
        /// <returns>The packet that verifies the protocol in use</returns>
        public virtual IDataPacketTransmit GetCheckUnitPacket()
        {
            return null;
        }

        /// <summary>
        /// This function returns the packet that sets time to the locality
        /// </summary>
        /// <returns>The packet that sets time to the locality</returns>
        public override IDataPacketTransmit GetSetTimePacket(DateTime? dateTime = null)
        {
            return null;
        }

        #endregion

        #region Implementation of ILocalityTransmitProtocol

        /// <summary>
        /// This function returns the packet that relayes a telegram to communication units.
        /// </summary>
        /// <param name="controlUnitPacket">Packet to be relayed to the addressed communication unit</param>
        /// <returns>The packet that relayes a telegram to communication units.</returns>
        public IDataPacketTransmit GetRelayPacket(IDataPacketTransmit controlUnitPacket)
        {
            var dataPacket = DataPacketTransmitCV61.RelayToControlUnitRequest(controlUnitPacket);
            DebugInfo.AddMethodInfo(dataPacket.ToEnumerable().ToArray().ToHexString());
            SetRelayPacketProperties(dataPacket, controlUnitPacket);
            return dataPacket;
        }

        /// <summary>
        /// This function returns the packet sequence that verifies the link to the Control Unit over the remote device.
        /// No verification packets are used for the modem connection.
        /// </summary>
        /// <returns>Packet</returns>
        public virtual IEnumerable<IDataPacketTransmit> GetVerificationSteps()
        {
            // Modem connection doesn't support explicit link verification
            return new List<IDataPacketTransmit>();
        }

        /// <summary>
        /// This function returns the packet sequence that disconnects the remote unit.
        /// </summary>
        /// <param name="connectionStatus">Status of modem connection</param>
        /// <returns>Packet sequence that disconnects the remote modem unit.</returns>
        public IEnumerable<ICommunicationStep> GetDisconnectRemoteUnitSteps(ConnectStatus connectionStatus)
        {
            return ProtocolHayesModem.DisconnectRemoteUnitSteps(connectionStatus);
        }

        #endregion

        #region Implementation of IPacketAnalyzer

        /// <summary>
        /// This function will investigate if the received packet is response of transmitted one
        /// </summary>
        /// <param name="transmittedPacket">Transmitted datapacket to be matched with the received packet</param>
        /// <param name="receivedPacket">Received datapacket to be matched with the transmitted packet</param>
        /// <returns>True, if the received packet is expected response for the other packet</returns>
        public override bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            var isExpected = false;
            // Hayes modem command packets are matched by the Hayes rules. Every other transmitted
            // packet, including a null one, goes to the CV61 match, which returns false unless
            // both packets are CV61.
            if (transmittedPacket is DataPacketTransmitHayesModem)
            {
                isExpected = ProtocolHayesModem.IsExpected(transmittedPacket, receivedPacket);
            }
            else
            {
                isExpected = IsCV61PacketExpected(transmittedPacket, receivedPacket);
            }

            return isExpected;
        }

        /// <summary>
        /// This function is used to check if the received packet indicates a failed communication or not.
        /// </summary>
        /// <param name="packet">Received packet to investigate</param>
        /// <returns>True, if the packet indicates a failed communication. I.e. busy, no dial tone, dial fail e.tc.</returns>
        public override bool IsCommunicationFailed(IDataPacket packet)
        {
            return ProtocolHayesModem.IsFailed(packet);
        }

        /// <summary>
        /// This function is used to check if the received packet is indicating a relayed packet response.
        /// Only packets with the relay to control unit data command will be recognized as relayed packet
        /// </summary>
        /// <param name="packet">Packet to be investigated</param>
        /// <returns>True, if the specified packet is a relayed packet response</returns>
        public bool IsRelayPacket(IDataPacket packet)
        {
            var cv61packet = packet as DataPacketCV61;
            // Any packet that is not CV61, including null, is never a relay response.
            return cv61packet != null && cv61packet.Command == CV61Command.CV61RelayToControlUnitData;
        }

        /// <summary>
        /// This function is used to check if the received packet is indicating a NACK (negative acknowledge).
        /// </summary>
        /// <param name="packet">Packet to be looked at</param>
        /// <returns>True, if the packet is a NACK</returns>
        public bool IsPacketNack(IDataPacket packet)
        {
            return false;
        }

        /// <summary>
        /// This function investigates if the received packet uses the same protocol as the transmitted packet
        /// </summary>
        /// <param name="transmittedPacket">Packet to be compared with the received packet's protocol</param>
        /// <param name="receivedPacket">Packet to be looked at</param>
        /// <returns>True, if the received packet uses the same protocol as the transmitted packet, false otherwise</returns>
        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            // Only a CV61 transmit/receive pair counts here. A Hayes modem packet gives false,
            // although IsPacketUsingCurrentProtocol accepts it.
            return transmittedPacket is DataPacketTransmitCV61 && receivedPacket is DataPacketReceiverCV61;
        }

        /// <summary>
        /// This function is used to check if the received packet is using current protocol
        /// </summary>
        /// <param name="packet">Packet to be investigated</param>
        /// <returns>True, if the specified packet uses current protocol</returns>
        public bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            if (ProtocolHayesModem.IsCurrentProtocol(packet))
            {
                return true;
            }

            return packet is DataPacketCV61;
        }

        #endregion
        public string GetAccessCode()
        {
            // Returns an empty string when the live data is not locality data or its locality is
            // not LDLocalityCV61.
            var localityLiveData = m_LiveData as ILocalityLiveData;
            if (localityLiveData != null)
            {
                var localityModemLiveData = localityLiveData.Locality as LDLocalityCV61;
                if (localityModemLiveData != null)
                {
                    return localityModemLiveData.AccessCode;
                }
            }
            return string.Empty;
        }

        #region Overrides of ProtocolLocalityBase

        /// <summary>
        /// This function analyzes the received bytes for a data packet.
        /// After analyzes it also issues an event with the result.
        /// </summary>
        /// <param name="bytesReceived">Data received</param>
        /// <param name="noOfBytes">No of bytes received</param>
        /// <param name="elapsedMilliseconds">Communication time in millisec from transmitted telegram to the last bytes received</param>
        public override void HandleReceivedData(byte[] bytesReceived, int noOfBytes, ushort elapsedMilliseconds, DateTime localityTime)
        {
            DebugInfo.AddMethodInfo($"{noOfBytes} Bytes received. {bytesReceived.ToHexString(noOfBytes)}");

            // Each chunk goes first to the base handler and to relayed-data listeners, then to the
            // CV61 parser. The first two see the raw bytes whether or not they form a valid CV61
            // frame.
            base.HandleReceivedData(bytesReceived, noOfBytes, elapsedMilliseconds, localityTime);
            RaiseRelayedDataReceived(bytesReceived, noOfBytes, elapsedMilliseconds, localityTime);

            HandleReceivedCV61Data(bytesReceived, noOfBytes);
        }

        #endregion

        #region Private methods

        private void HandleReceivedCV61Data(byte[] bytesReceived, int noOfBytes)
        {
            var dataByteNumber = 0;   // Received no. of data bytes
            // Only the first noOfBytes entries are read, whatever the array length. noOfBytes must
            // not exceed bytesReceived.Length, or the indexer throws.
            while (noOfBytes > dataByteNumber)
            {   // Bytes avaiable
                byte dataByte = bytesReceived[dataByteNumber];
                if (IsInHuntMode())
                {
                    HandleSyncMode(dataByte);
                }
                else
                {
                    if (m_DataPacketReceive is DataPacketReceiverCV61 packet)
                    {   // CV61 packet
                        HandleByteInDataMode(dataByte, packet);
                    }
                    else
                    {   // Invalid type of packet
                        // Reached when the parser is out of hunt mode but the current receiver is
                        // not a CV61 packet. The current byte is dropped, not examined as a sync
                        // byte.
                        StartSearchingForNewPacket();
                        SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Reset looking for package start, du to inconsistent state");
                    }
                }

                dataByteNumber++;
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Handles the Hunt mode .i.e looking for package start
        /// </summary>
        /// <param name="databyte">Datbyte received and to be investigated</param>
        protected virtual void HandleSyncMode(byte databyte)
        {
            LookForPackageSync(databyte);
        }

        /// <summary>
        /// This function investigates a datapacket, to see if it's a NACK datapacket.
        /// </summary>
        /// <param name="packet">DataPacket to be investigated</param>
        /// <returns>True, if the packet is a NACK datapacket.</returns>
        protected override bool IsNack(IDataPacket packet)
        {
            return false;
        }

        /// <summary>
        /// This function investigates a packet, to see it it's valid.
        /// </summary>
        /// <param name="packet">Packet to be investigated.</param>
        /// <returns>True, if packet is valid, false otherwise.</returns>
        protected override bool IsPacketValid(IDataPacketReceiver packet)
        {
            var receiverPacketCv61 = packet as DataPacketReceiverCV61;
            // A received command of Invalid makes the packet invalid even when its checksum
            // matched.
            return receiverPacketCv61 != null && receiverPacketCv61.Command != CV61Command.Invalid;
        }

        #endregion

        private void LookForPackageSync(byte databyte)
        {
            if (databyte == 0xF2)
            {   // Sync byte
                // A new receiver object is made at every sync, so nothing from an earlier
                // unfinished frame carries over. In hunt mode every byte other than 0xF2 is
                // dropped.
                PackageSyncReceived();
            }
        }

        private void PackageSyncReceived()
        {
            GotoDataMode();
            m_HeaderSequence = HeaderSequenceType.StringStartReceived;
            m_DataPacketReceive = new DataPacketReceiverCV61();
        }

        #region Private methods

        /// <summary>
        /// Byte-by-byte CV61 frame parser, run after the sync byte 0xF2: 0x04, string number,
        /// string length, command, then exactly string-length data bytes, then one checksum byte.
        /// The state lives in fields, so a frame split across several receive calls is still
        /// assembled.
        /// </summary>
        private void HandleByteInDataMode(byte databyte, DataPacketReceiverCV61 packet)
        {
            switch (m_HeaderSequence)
            {
                case HeaderSequenceType.StringStartReceived:
                    {
                        // Any other byte here ends the frame and resumes hunting. That byte is not
                        // rechecked as a new sync byte.
                        if (databyte == 0x04)
                        {
                            m_HeaderSequence = HeaderSequenceType.StxReceived;
                        }
                        else
                        {
                            StartSearchingForNewPacket();
                        }
                        break;
                    }
                case HeaderSequenceType.StxReceived:
                    {   // String number received
                        // Stored as received; no range check is made on the string number.
                        packet.StringNumber = databyte;
                        m_HeaderSequence = HeaderSequenceType.StringNumberReceived;
                        break;
                    }
                case HeaderSequenceType.StringNumberReceived:
                    {   // String length received
                        packet.StringLength = databyte;
                        m_HeaderSequence = HeaderSequenceType.StringLengthReceived;
                        break;
                    }
                case HeaderSequenceType.StringLengthReceived:
                    {   // Command received
                        packet.Command = (CV61Command)databyte;
                        // Counts the data bytes stored for this frame and is compared against
                        // StringLength.
                        m_StringLength = 0;
                        m_HeaderSequence = HeaderSequenceType.CommandReceived;
                        // With a zero length no data bytes follow, so the next byte is taken as
                        // the checksum.
                        if (packet.StringLength == 0)
                        {   // No data bytes
                            m_HeaderSequence = HeaderSequenceType.DataReceived;
                        }
                    }
                    break;
                case HeaderSequenceType.CommandReceived:
                    {
                        if (m_StringLength < packet.StringLength)
                        {   // Byte to be stored
                            packet.Data.Add(databyte);
                            if (m_StringLength == 0)
                            {
                                // The first two data bytes form the receiver unit ID, high byte
                                // first: bytes 0x01 and 0x2C give 1 * 256 + 44 = 300. With a data
                                // length of 1 only the high byte is set, so the ID stays a
                                // multiple of 256.
                                packet.ReceiverUnitID = (ushort)(databyte * 256);
                            } //Two first databytes are receiver ID
                            if (m_StringLength == 1)
                            {
                                packet.ReceiverUnitID += databyte;
                            } //Two first databytes are receiver ID
                            ++m_StringLength;
                            // The state moves on as soon as the last data byte is stored, so the
                            // next byte is taken as the checksum.
                            if (m_StringLength >= packet.StringLength)
                            {   // Last byte in datablock received
                                m_HeaderSequence = HeaderSequenceType.DataReceived;
                            }
                        }
                        else
                        {   // All data bytes received
                            m_HeaderSequence = HeaderSequenceType.DataReceived;
                        }
                    }
                    break;
                case HeaderSequenceType.DataReceived:
                    {
                        try
                        {
                            // Any exception while computing the checksum is handled as a checksum
                            // error, so one bad frame cannot end the receive loop.
                            packet.Checksum = databyte;
                            var checksum = packet.CalculateChecksum();
                            if (checksum == packet.Checksum)
                            {
                                HandleValidPackageReceived(packet);
                            }
                            else
                            {
                                HandleInvalidPackageReceived();
                            }
                        }
                        catch (Exception ex)
                        {
                            SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception  {ex}");
                            HandleInvalidPackageReceived();
                        }
                    }
                    break;
                default:
                    {   // Invalid sequence
                        StartSearchingForNewPacket();
                        // Raising the finished event ends the current receive even though no
                        // packet was completed.
                        RaiseReceiveDataFinished("CV61 unknown Header sequence");
                        SyvotoTrace.Tracer.TraceErrorWithMethodInfo("CV61 string should not have this header sequence");
                    }
                    break;
            }
        }

        private void HandleValidPackageReceived(DataPacketReceiverCV61 packet)
        {
            // The finished event is raised only after RaisePacketReceived returns. If
            // RaisePacketReceived throws, no finished event is raised and the exception propagates
            // to the caller.
            bool dataReceiveFinishRequired = false;
            try
            {
                DebugInfo.AddMethodInfo(packet.ToString());
                RaisePacketReceived(packet);
                dataReceiveFinishRequired = true;
                HandleReceivedPacket();
            }
            finally
            {
                if (dataReceiveFinishRequired)
                {
                    RaiseReceiveDataFinished(packet.ToString());
                }
            }
        }

        private void StartSearchingForNewPacket()
        {
            DebugInfo.AddMethodInfo("");
            GotoHuntMode();
            m_HeaderSequence = HeaderSequenceType.NotInitialized;
        }

        /// <summary>
        /// Reads m_DataPacketReceive rather than a parameter; during parsing this is the same
        /// object that was just validated. Commands other than the three below are ignored. A
        /// failure in a response handler is traced and ends the receive through SignalDataFinished.
        /// </summary>
        private void HandleReceivedPacket()
        {
            var packet = m_DataPacketReceive as DataPacketReceiverCV61;
            if (packet == null)
            {   // Invalid object/instance type
                return;
            }

            try
            {
                switch (packet.Command)
                {
                    case CV61Command.CV61ProductNameRequest:
                        HandleProductNameResponse(packet);
                        break;
                    case CV61Command.CV61DataCountersRequest:
                        HandleDataCountersResponse(packet);
                        break;
                    case CV61Command.AccessKeyRequest:
                        HandleRemoteAccessCodeResponse(packet);
                        break;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception  {ex}");
                SignalDataFinished(packet);
            }
        }

        private void HandleDataCountersResponse(IDataPacketReceiver dataPacket)
        {
            // Any CV61 response changes the modem type from the Hayes value set in the constructor
            // to LocalityCVxx.
            m_ModemType = ModemType.LocalityCVxx;
            var func = 0;
            var data = dataPacket.Data.ToArray();
            DebugInfo.AddMethodInfoWithCaller($"bytes={data.Length}");
            var resultDataModemDataCounters = new ResultDataModemDataCounters
            {
                PingTimeMS = ElapsedMilliseconds
            };
            // Each record starts with a function number byte and an enable byte, followed by a
            // fixed payload: 10 bytes for start info (4+4+1+1), 16 for PC counters, 20 for device
            // counters and 19 for GSM info (4+4+1+5*2). For an unknown function number no payload
            // is consumed, so the next byte is read as the following record's function number.
            while (func < data.Length)
            {
                var number = ByteArrayReader.GetByte(data, ref func);
                var enableData = ByteArrayReader.GetByte(data, ref func);
                var dataCounterFunc = CV61DataCounterFunc.FuncUnknown;
                if (Enum.IsDefined(typeof(CV61DataCounterFunc), number))
                {
                    dataCounterFunc = (CV61DataCounterFunc)number;
                }

                switch (dataCounterFunc)
                {
                    case CV61DataCounterFunc.StartInfoCounters:
                        {
                            var time = ByteArrayReader.GetDWord(data, ref func);
                            // The counter is in seconds: 3600 gives an uptime of one hour. The
                            // cast to int turns values above int.MaxValue negative.
                            resultDataModemDataCounters.UpTime = new TimeSpan(0, 0, (int)time);
                            resultDataModemDataCounters.StartupsCount = ByteArrayReader.GetDWord(data, ref func);
                            resultDataModemDataCounters.JumperValue = ByteArrayReader.GetByte(data, ref func);
                            resultDataModemDataCounters.CodeValue = ByteArrayReader.GetByte(data, ref func);

                            m_AccessCode.Available = GetAccessCodeAvailable(resultDataModemDataCounters.JumperValue);
                            m_AccessCode.Enabled = GetAccessCodeEnabled(resultDataModemDataCounters.CodeValue);
                            resultDataModemDataCounters.AccessCodeStatus = m_AccessCode.Status;
                        }
                        break;
                    case CV61DataCounterFunc.ToPCCounters:
                        resultDataModemDataCounters.DataCounters.ToPc.Sent.Packets.Value = ByteArrayReader.GetDWord(data, ref func);
                        resultDataModemDataCounters.DataCounters.ToPc.Sent.Bytes.Value = ByteArrayReader.GetDWord(data, ref func);
                        resultDataModemDataCounters.DataCounters.ToPc.Received.Packets.Value = ByteArrayReader.GetDWord(data, ref func);
                        resultDataModemDataCounters.DataCounters.ToPc.Received.Bytes.Value = ByteArrayReader.GetDWord(data, ref func);
                        break;
                    case CV61DataCounterFunc.ToDeviceCounters:
                        resultDataModemDataCounters.DataCounters.ToDevices.Sent.Packets.Value = ByteArrayReader.GetDWord(data, ref func);
                        resultDataModemDataCounters.DataCounters.ToDevices.Sent.Bytes.Value = ByteArrayReader.GetDWord(data, ref func);
                        resultDataModemDataCounters.DataCounters.ToDevices.Received.Packets.Value = ByteArrayReader.GetDWord(data, ref func);
                        resultDataModemDataCounters.DataCounters.ToDevices.Received.Bytes.Value = ByteArrayReader.GetDWord(data, ref func);
                        resultDataModemDataCounters.DataCounters.ToDevices.Errors.Value = ByteArrayReader.GetDWord(data, ref func);
                        break;
                    case CV61DataCounterFunc.GsmModuleInfo:
                        {
                            var time = ByteArrayReader.GetDWord(data, ref func);
                            resultDataModemDataCounters.GsmModuleInfo.UpTime = new TimeSpan(0, 0, (int)time);
                            resultDataModemDataCounters.GsmModuleInfo.StartupsCount = ByteArrayReader.GetDWord(data, ref func);
                            resultDataModemDataCounters.GsmModuleInfo.SignalStrength = ByteArrayReader.GetByte(data, ref func);
                            resultDataModemDataCounters.GsmModuleInfo.SignalStatistics0 = ByteArrayReader.GetWord(data, ref func);
                            resultDataModemDataCounters.GsmModuleInfo.SignalStatistics1 = ByteArrayReader.GetWord(data, ref func);
                            resultDataModemDataCounters.GsmModuleInfo.SignalStatistics2 = ByteArrayReader.GetWord(data, ref func);
                            resultDataModemDataCounters.GsmModuleInfo.SignalStatistics3 = ByteArrayReader.GetWord(data, ref func);
                            resultDataModemDataCounters.GsmModuleInfo.SignalStatistics4 = ByteArrayReader.GetWord(data, ref func);
                        }
                        break;
                }
            }
            // ParentOID is set only when a locality is found. Otherwise it keeps its default
            // value.
            resultDataModemDataCounters.OID = m_LiveData.OID;
            var locality = GetLocality();
            if (locality != null)
            {
                resultDataModemDataCounters.ParentOID = locality.ConnectionSetup.OID;
            }

            RaisePollingResult(resultDataModemDataCounters);
        }
        private void HandleProductNameResponse(IDataPacketReceiver dataPacket)
        {
            m_ModemType = ModemType.LocalityCVxx;
            var func = 0;
            var data = dataPacket.Data.ToArray();
            DebugInfo.AddMethodInfoWithCaller($"bytes={data.Length}");
            var rd = new ResultDataModem
            {
                PingTimeMS = ElapsedMilliseconds,
                ProcessorID = ByteArrayReader.GetByte(data, ref func),
                SoftwareNumber = ByteArrayReader.GetWord(data, ref func).BCDToDec(),
                SoftwareVersion = ByteArrayReader.GetWord(data, ref func).BCDToDec()
            };
            // The year is sent as century and year bytes: 20 and 24 give 20 * 100 + 24 = 2024.
            var year = ByteArrayReader.GetByte(data, ref func) * 100;
            year += ByteArrayReader.GetByte(data, ref func);
            var month = ByteArrayReader.GetByte(data, ref func);
            var day = ByteArrayReader.GetByte(data, ref func);

            rd.JumperValue = ByteArrayReader.GetByte(data, ref func);
            rd.CodeValue = ByteArrayReader.GetByte(data, ref func);
            m_AccessCode.Available = GetAccessCodeAvailable(rd.JumperValue);
            m_AccessCode.Enabled = GetAccessCodeEnabled(rd.CodeValue);
            rd.AccessCodeStatus = m_AccessCode.Status;
                
            try
            {
                // The DateTime constructor throws for values such as month 0 or day 32. Catching
                // that still lets the result below be raised, with SoftwareRevision left unset.
                rd.SoftwareRevision = new DateTime(year, month, day);
            }
            catch
            {
                // An invalid revision date must not break the transfer
            }

            rd.OID = m_LiveData.OID;
            var locality = GetLocality();
            if (locality != null)
            {
                rd.ParentOID = locality.ConnectionSetup.OID;
            }

            RaisePollingResult(rd);
        }

        private void HandleRemoteAccessCodeResponse(IDataPacketReceiver dataPacket)
        {
            m_ModemType = ModemType.LocalityCVxx;
            var func = 0; 
            var data = dataPacket.Data.ToArray();
            DebugInfo.AddMethodInfoWithCaller($"bytes={data.Length}");
            var enableMode = ByteArrayReader.GetByte(data, ref func);
            // An undefined mode byte maps to Invalid instead of being cast to a value with no enum
            // member.
            m_AccessCode.Mode = Enum.IsDefined(typeof(CV61AccessCodeMode), enableMode) ? (CV61AccessCodeMode)enableMode : CV61AccessCodeMode.Invalid;
            var resultData = new ResultDataEncryptionStatus
            {
                AccessCodeStatus = m_AccessCode.Status
            };

            resultData.OID = m_LiveData.OID;
            var locality = GetLocality();
            if (locality != null)
            {
                resultData.ParentOID = locality.ConnectionSetup.OID;
            }

            RaisePollingResult(resultData);

            // Runs after the polling result is raised, so the status is reported even when the
            // invalid-key event follows.
            HandleIfAccessCodeIsInvalid(m_AccessCode.Status);
        }

        private void HandleIfAccessCodeIsInvalid(EncryptionStatusValue accessCodeStatus)
        {
            if (accessCodeStatus == EncryptionStatusValue.Invalid)
            {
                RaiseInvalidAccessKey();
            }
        }

        /// <summary>
        /// This function handles invalid packet received
        /// </summary>
        private void HandleInvalidPackageReceived()
        {
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Packet checksum error");
            RaisePacketWithChecksumErrorReceived();
        }

        /// <summary>
        /// Only bit 0 counts: 0x03 gives true, 0x02 gives false.
        /// </summary>
        private bool GetAccessCodeAvailable(byte jumperValue)
        {
            return (jumperValue & 0x01) != 0;
        }

        private bool GetAccessCodeEnabled(byte codeValue)
        {
            return (codeValue & 0x01) != 0;
        }
        #endregion

        #region Static methods

        private static bool IsCV61PacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            var returnValue = false;
            var cv61Packet = transmittedPacket as DataPacketTransmitCV61;
            var receiverCv61Packet = receivedPacket as DataPacketReceiverCV61;
            if (cv61Packet != null && receiverCv61Packet != null)
            {
                // A response matches if its command equals the expected response. A transmitted
                // packet with no expected response accepts any CV61 response.
                returnValue = (receiverCv61Packet.Command == cv61Packet.ExpectedResponse) || (!cv61Packet.HasExpectedResponse());
            }

            return returnValue;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Shared by all responses on this connection. Available and Enabled come from the jumper
        /// and code bytes, Mode comes from the access key response, and Status reflects the latest
        /// of these.
        /// </summary>
        private readonly AccessCodeCV61 m_AccessCode;
        /// <summary>Modem type</summary>
        protected ModemType m_ModemType;
        /// <summary>Header sequence</summary>
        protected HeaderSequenceType m_HeaderSequence;

        private ushort m_StringLength;
        #endregion
    }
}
