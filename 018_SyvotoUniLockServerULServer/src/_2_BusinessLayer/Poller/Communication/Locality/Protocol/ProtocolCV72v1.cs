/*
 * Implements the first CV72 locality protocol in two parts: building encrypted transmit packets
 * (status check, time set, relay, stop-telnet) and decoding the incoming byte stream with a state
 * machine. HandleReceivedData passes each byte to HandleHuntMode until the sync pair 243, 244
 * arrives. PackageSyncReceivedCV72v1 then creates a fresh receive packet and switches to
 * HandleDataMode, which reads a two-byte length, a two-byte command, the data and a two-byte
 * checksum. A finished packet is decrypted, its checksum is checked, it is raised to listeners and
 * it is dispatched by command; ReportStatus becomes a ResultDataIPUnit polling result.
 * HeaderSequence, m_DataPacketReceive and m_StringLength persist between calls, so bytes must
 * arrive in stream order.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
 public class ProtocolCV72v1 : Common.PollerCommunication.Communication.Locality.Protocol.ProtocolLocalityBase,
  ILocalityProtocol, ILocalityTransmitProtocol, IInvalidResponseTransmitProtocol, ILocalityReceiveProtocol,
  IDataReceiveProtocol, IInvalidResponseReceiveProtocol, IPacketAnalyzer
    {
        /// <summary>
        /// Counts the bytes consumed in the DataInfo state and starts at 1. StringLength covers the
        /// data plus the two checksum bytes. With StringLength 5, counts 1–3 are data, count 4 is
        /// the checksum high byte and count 5 is the low byte.
        /// </summary>
        private UInt16 m_StringLength;

        public ProtocolCV72v1(
          IEncryptionFactory encryptionFactory,
          ILiveData liveData) : base(encryptionFactory, liveData)
        {
        }

        #region Properties

        /// <summary>
        /// The unit's answer is parsed by HandleStatusResponse when it arrives as ReportStatus.
        /// </summary>
        public IDataPacketTransmit GetCheckUnitPacket()
        {
            var packet = new DataPacketTransmitCV72v1(CV72CommandV1.GetUnitStatus);
            return PrepareAndEncrypt(packet);
        }

        /// <summary>
        /// dateTime goes to the packet constructor unchanged. GetVerificationSteps passes
        /// DateTime.Now.
        /// </summary>
        public override IDataPacketTransmit GetSetTimePacket(DateTime? dateTime = null)
        {
            var packet = new DataPacketTransmitCV72v1(CV72CommandV1.SetCodeMeterTime, dateTime);
            return PrepareAndEncrypt(packet);
        }

        /// <summary>
        /// Wraps an already built control-unit packet inside a RelayStringCU packet. The inner
        /// packet is attached before SetRelayPacketProperties reads it, and the outer packet is
        /// encrypted last.
        /// </summary>
        public IDataPacketTransmit GetRelayPacket(IDataPacketTransmit controlUnitPacket)
        {
            IDataPacketTransmit packet = new DataPacketTransmitCV72v1(CV72CommandV1.RelayStringCU);
            packet.Packet = controlUnitPacket;
            SetRelayPacketProperties(packet, controlUnitPacket);
            return  PrepareAndEncrypt(packet);
        }
        /// <summary>
        /// Iterator: each packet is created and encrypted only when the caller enumerates it.
        /// Stop-telnet always comes first, and the time packet takes the clock value current at the
        /// moment it is enumerated.
        /// </summary>
        public IEnumerable<IDataPacketTransmit> GetVerificationSteps()
        {
            yield return GetStopTelnet();
            yield return GetSetTimePacket(DateTime.Now);
        }

        /// <summary>
        /// Returns false when either packet belongs to another protocol. Otherwise it returns true
        /// when the received command equals the transmitted packet's ExpectedResponse, or when the
        /// transmitted packet expects no response at all.
        /// </summary>
        public override bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            bool result = false;
            var cv72PacketTransmit = transmittedPacket as DataPacketTransmitCV72v1;
            var cv72PacketReceive = receivedPacket as DataPacketReceiverCV72v1;

            if ((cv72PacketTransmit != null) && (cv72PacketReceive != null))
            {
                result = ((cv72PacketReceive.Command == cv72PacketTransmit.ExpectedResponse) || (!cv72PacketTransmit.HasExpectedResponse()));
            }

            return result;
        }

        /// <summary>
        /// HandleReceivedPacketWithChecksum uses this to withhold the received and finished signals
        /// for relay packets.
        /// </summary>
        public bool IsRelayPacket(IDataPacket packet)
        {
            var dataPcktCV72v1 = packet as DataPacketCV72v1;
            if (dataPcktCV72v1 == null)
                return false;

            return dataPcktCV72v1.Command == CV72CommandV1.RelayStringCU;
        }

        public bool IsPacketNack(IDataPacket packet)
        {
            var dataPcktCV72v1 = packet as DataPacketCV72v1;
            if (dataPcktCV72v1 == null)
                return false;

            return dataPcktCV72v1.Command == CV72CommandV1.Nack;
        }

        /// <summary>
        /// Both packets must be CV72 v1 types. A matching transmit packet with a foreign receive
        /// packet gives false.
        /// </summary>
        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            return transmittedPacket is DataPacketTransmitCV72v1 && receivedPacket is DataPacketReceiverCV72v1;
        }

        public bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            return packet is DataPacketCV72v1;
        }

        public IDataPacketTransmit GetStopTelnet()
        {
            IDataPacketTransmit packet = new DataPacketTransmitCV72v1(CV72CommandV1.StopTelnet);
            return PrepareAndEncrypt(packet);
        }

        #endregion

        /// <summary>
        /// Preparation consists only of encryption here.
        /// </summary>
        private IDataPacketTransmit PrepareAndEncrypt(IDataPacketTransmit packet)
        {
            return Encrypt(packet);
        }

        /// <summary>
        /// Encrypts the packet in place through the base Crypto object and returns the same
        /// instance, so callers can chain the result.
        /// </summary>
        private IDataPacketTransmit Encrypt(IDataPacketTransmit packet)
        {
            Crypto.Encrypt(packet);
            return packet;
        }

        protected IDataPacketReceiver GetDataPacketForReceive()
        {
            return new DataPacketReceiverCV72v1();
        }

        #region Handle Received State Machine

        /// <summary>
        /// Handles one byte after sync. The header is two length bytes and two command bytes, each
        /// pair high byte first. For example, length bytes 0x01, 0x02 give 256 + 2 = 258.
        /// </summary>
        protected void HandleDataMode(byte databyte)
        {
            var dataPacketReceiverCV72 = m_DataPacketReceive as DataPacketReceiverCV72v1;
            if (dataPacketReceiverCV72 == null)
                return;

            switch (HeaderSequence)
            {
                case HeaderSequenceType.DataStringLen1:
                    // The high byte times 256 is at most 65280, so it fits a UInt16. It replaces
                    // any earlier length instead of adding to it.
                    dataPacketReceiverCV72.StringLength = Convert.ToUInt16(256 * databyte);
                    HeaderSequence = HeaderSequenceType.DataStringLen2;
                    break;

                case HeaderSequenceType.DataStringLen2:
                    // Adds the low byte to complete the length.
                    dataPacketReceiverCV72.StringLength += Convert.ToUInt16((int)databyte);
                    HeaderSequence = HeaderSequenceType.DataCommand1;
                    break;

                case HeaderSequenceType.DataCommand1:
                    // Builds the command the same way as the length: the high byte times 256, cast
                    // to the enum.
                    dataPacketReceiverCV72.Command = (CV72CommandV1)(256 * databyte);
                    HeaderSequence = HeaderSequenceType.DataCommand2;
                    break;

                case HeaderSequenceType.DataCommand2:
                    // Adds the low byte. The resulting value may match no named CV72CommandV1
                    // member, and IsPacketValid checks only for Unknown.
                    dataPacketReceiverCV72.Command = (CV72CommandV1)(int)dataPacketReceiverCV72.Command + databyte;
                    HeaderSequence = HeaderSequenceType.DataInfo;
                    // Resetting the counter to 1 lines it up with StringLength, so the last byte
                    // of the packet is counted exactly as StringLength.
                    m_StringLength = 0x1;

                    // A zero-length packet has no data and no checksum, so it is finished here.
                    // HandlePacketWithNoData moves the state to NotReceiving, so DataInfo is
                    // reached only when StringLength is at least 1, and the subtraction below
                    // cannot go negative.
                    if (dataPacketReceiverCV72.StringLength == 0)
                        HandlePacketWithNoData(dataPacketReceiverCV72);
                    break;

                // Ack and Nack carry no checksum. Their packet is raised as soon as the first data
                // byte arrives; for Nack that byte is the reason code.
                case HeaderSequenceType.DataInfo:
                    //needed for passing the checksum
                    var handlePacket = (dataPacketReceiverCV72.Command != CV72CommandV1.Ack);
                    if (dataPacketReceiverCV72.Command == CV72CommandV1.Nack)
                    {//not checksum
                        m_DataPacketReceive.Data.Add(databyte);
                        HandleNack(databyte);
                        handlePacket = false;
                    }

                    if (!handlePacket)
                        HandlePacketWithoutChecksum(dataPacketReceiverCV72);

                    // The byte one before the last is the checksum high byte and is not added to
                    // Data. The last byte below completes the checksum and triggers verification.
                    if (((m_StringLength == Convert.ToUInt16(dataPacketReceiverCV72.StringLength - 1))) && handlePacket)
                        dataPacketReceiverCV72.Checksum = Convert.ToUInt16(256 * databyte);
                    else if (((m_StringLength == dataPacketReceiverCV72.StringLength)) && handlePacket)
                    {
                        dataPacketReceiverCV72.Checksum += databyte;
                        HandleReceivedPacketWithChecksum(dataPacketReceiverCV72);
                        // Clears the receive state so the next packet starts again with a sync
                        // search.
                        ResetReceiveSequence();
                    }
                    else
                        m_DataPacketReceive.Data.Add(databyte);

                    // The counter advances after every DataInfo byte, including the checksum
                    // bytes.
                    m_StringLength++;
                    break;

                // Any other state, such as NotReceiving after a packet raised without a checksum,
                // discards the byte and restarts the receive sequence.
                default:
                    ResetReceiveSequence();
                    break;
            }
        }

        /// <summary>
        /// Maps the Nack reason byte: timeframe and BCC errors get their own events, and every
        /// other value is reported as an unknown command.
        /// </summary>
        private void HandleNack(byte databyte)
        {
            switch ((CV72v1NACKConst)databyte)
            {
                case CV72v1NACKConst.TimeFrameError:
                    RaiseInvalidTimeframe();
                    break;

                case CV72v1NACKConst.BccError:
                    RaiseInvalidBCC();
                    break;

                default:
                    RaiseUnknownCommand();
                    break;
            }
        }

        protected override bool IsNack(IDataPacket packet)
        {
            var dataPcktCV72v1 = packet as DataPacketCV72v1;
            if (dataPcktCV72v1 == null)
                return false;

            return dataPcktCV72v1.Command == CV72CommandV1.Nack;
        }

        /// <summary>
        /// A packet of another protocol, or one whose command decoded to Unknown, counts as
        /// invalid.
        /// </summary>
        protected override bool IsPacketValid(IDataPacketReceiver packet)
        {
            var dataPcktCV72v1 = packet as DataPacketCV72v1;
            if (dataPcktCV72v1 == null)
                return false;

            return (dataPcktCV72v1.Command != CV72CommandV1.Unknown);
        }

        #region Checksum

        /// <summary>
        /// Adds up the bytes from start up to but not including stop, as a 16-bit value. In an
        /// unchecked context the sum wraps modulo 65536; for example 0x10 + 0x20 + 0xF0 gives
        /// 0x0120. An index outside the array is traced, and the partial sum is returned.
        /// </summary>
        protected UInt16 CV72CalculateChecksum(
          byte[] data,
          UInt16 start,
          UInt16 stop)
        {
            UInt16 sum = 0;
            try
            {
                while (start < stop)
                    sum += data[start++];
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.Message);
            }
            return sum;
        }

        /// <summary>
        /// Copies the list to an array and uses the array overload.
        /// </summary>
        protected UInt16 CV72CalculateChecksum(
          List<byte> data,
          UInt16 start,
          UInt16 stop)
        {
            return CV72CalculateChecksum(data.ToArray(), start, stop);
        }
        #endregion

        /// <summary>
        /// Finishes a packet that has no data. It stops reception, then raises the packet before
        /// signalling that data is finished.
        /// </summary>
        private void HandlePacketWithNoData(IDataPacketReceiver packet)
        {
            DebugInfo.AddMethodInfo("", true);
            HeaderSequence = HeaderSequenceType.NotReceiving;
            RaisePacketReceived(packet);
            SignalDataFinished(packet);
        }

        /// <summary>
        /// Same steps as HandlePacketWithNoData, used for Ack and Nack packets.
        /// </summary>
        private void HandlePacketWithoutChecksum(IDataPacketReceiver packet)
        {
            DebugInfo.AddMethodInfo("", true);
            HeaderSequence = HeaderSequenceType.NotReceiving;
            RaisePacketReceived(packet);
            SignalDataFinished(packet);
        }

        #endregion

        /// <summary>
        /// Decrypts before computing the checksum, so the sum is taken over plain data.
        /// m_DataPacketReceive is the same object as packet here. On a mismatch only the
        /// checksum-error event is raised, and neither received nor finished is signalled.
        /// </summary>
        private void HandleReceivedPacketWithChecksum(DataPacketReceiverCV72v1 packet)
        {
            DebugInfo.AddMethodInfo(packet.ToString(), true);

            // decrypt
            Crypto.Decrypt(m_DataPacketReceive);

            // At this point m_StringLength equals StringLength, so stop is the number of data
            // bytes. With StringLength 5, Data[0..3) is summed.
            var checksum = CV72CalculateChecksum(packet.Data, 0, (UInt16)(m_StringLength - 2));
            if (checksum != packet.Checksum)
            {
                RaisePacketWithChecksumErrorReceived();
                return;
            }

            // For non-relay packets, finally still signals data finished even if dispatching
            // fails.
            try
            {
                if (!IsRelayPacket(packet))
                    RaisePacketReceived(packet);

                HandleReceivedPacket(packet);
            }
            finally
            {
                if (!IsRelayPacket(packet))
                    SignalDataFinished(packet);
            }
        }

        /// <summary>
        /// Only ReportStatus and RelayStringCU are processed; every other command is ignored.
        /// Parsing exceptions, such as those caused by a short data buffer, are traced and not
        /// rethrown.
        /// </summary>
        private void HandleReceivedPacket(IDataPacketReceiver dataPacket)
        {
            var cv72DataPacket = dataPacket as DataPacketReceiverCV72v1;
            if (cv72DataPacket == null) return;
            DebugInfo.AddMethodInfo($"Command = {cv72DataPacket.Command}", true);

            try
            {
                switch (cv72DataPacket.Command)
                {
                    case CV72CommandV1.ReportStatus:    // handle response on CheckUnit
                        HandleStatusResponse(cv72DataPacket);
                        break;

                    case CV72CommandV1.RelayStringCU:

                        // The relay response carries the control unit's timestamp as a
                        // seconds-since-1980 value at data offset 8. It is passed on, together
                        // with the packet, to the base relay handling.
                        var dateIndex = 8;
                        var dateTimeControlUnit = Get1980DateTime(cv72DataPacket.Data.ToArray(), ref dateIndex);
                        HandleRelayPacket(dataPacket, 14, 2, dateTimeControlUnit);
                        break;
                }
            }
            catch (Exception ex)
            {
                var msg = $"ReceivedCV72String exception: {ex.Message}";
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(msg);
            }
        }

        /// <summary>
        /// Decodes a status reply into a polling result. Fields are read one after another from
        /// data offset 12: processor ID, firmware number and version, MAC, IP, subnet, gateway, a
        /// 32-byte server name, port, encryption flag, device time, uptime, and four packet and
        /// byte counter pairs. A buffer that is too short throws, and no result is raised.
        /// </summary>
        private void HandleStatusResponse(DataPacketReceiverCV72v1 cv72V1DataPacket)
        {
            var resultData = new ResultDataIPUnit();

            var data = cv72V1DataPacket.Data.ToArray();

            int dataIndex = 12;

            resultData.DeviceType = ULDeviceType.CU72;
            resultData.ProcessorID = data[dataIndex++];

            resultData.CurrentFirmware.SoftwareNumber = ByteArrayReader.GetWord(data, ref dataIndex);
            resultData.CurrentFirmware.MajorVersion = ByteArrayReader.GetByte(data, ref dataIndex);
            resultData.CurrentFirmware.MinorVersion = ByteArrayReader.GetByte(data, ref dataIndex);
            resultData.CurrentFirmware.Revision.SetFromUInt(ByteArrayReader.GetDWord(data, ref dataIndex));

            resultData.MACAddress = new byte[6];
            Array.Copy(data, dataIndex, resultData.MACAddress, 0, 6);
            dataIndex += 6;
            resultData.IPAddress = new byte[4];
            Array.Copy(data, dataIndex, resultData.IPAddress, 0, 4);
            dataIndex += 4;
            resultData.SubnetMask = new byte[4];
            Array.Copy(data, dataIndex, resultData.SubnetMask, 0, 4);
            dataIndex += 4;
            resultData.Gateway = new byte[4];
            Array.Copy(data, dataIndex, resultData.Gateway, 0, 4);
            dataIndex += 4;

            var serverName = new System.Text.StringBuilder();
            for (var i = 0; i < 32; i++)
                serverName.AppendFormat("{0}", (char)data[dataIndex++]);
            resultData.ServerName = serverName.ToString();

            // C# evaluates the operands left to right, so the first byte is the high byte. For
            // example 0x1F, 0x90 gives 8080.
            resultData.Port = (UInt16)(data[dataIndex++] * 256 + data[dataIndex++]);

            //Byte arr read values
            resultData.EncryptionStatus = GetEncryptionStatus(data[dataIndex++] != 0);
            // This unit reports no access-code status, so the value is always None.
            resultData.AccessCodeStatus = EncryptionStatusValue.None;

            resultData.DeviceTimeTicks = Get1980DateTimeAsTicks(data, ref dataIndex);

            resultData.Uptime = ByteArrayReader.GetDWord(data, ref dataIndex);

            resultData.DataCounters.ToPc.Sent.Packets.CopyFromArray(data, ref dataIndex, 4, false);
            resultData.DataCounters.ToPc.Sent.Bytes.CopyFromDoubleWord(data, ref dataIndex, 8, false);

            resultData.DataCounters.ToPc.Received.Packets.CopyFromArray(data, ref dataIndex, 4, false);
            resultData.DataCounters.ToPc.Received.Bytes.CopyFromDoubleWord(data, ref dataIndex, 8, false);

            resultData.DataCounters.ToDevices.Sent.Packets.CopyFromArray(data, ref dataIndex, 4, false);
            resultData.DataCounters.ToDevices.Sent.Bytes.CopyFromDoubleWord(data, ref dataIndex, 8, false);

            resultData.DataCounters.ToDevices.Received.Packets.CopyFromArray(data, ref dataIndex, 4, false);
            resultData.DataCounters.ToDevices.Received.Bytes.CopyFromDoubleWord(data, ref dataIndex, 8, false);

            resultData.OID = m_LiveData.OID;
            var locality = GetLocality();
            // ParentOID is set only when a locality is available; otherwise it keeps its default.
            if (locality != null)
                resultData.ParentOID = locality.ConnectionSetup.OID;

            resultData.PingTimeMS = ElapsedMilliseconds;
            // The status reply carries no update result, so the firmware status is reported as OK.
            resultData.FirmwareFromDevice.StatusNumber = SoftwareUpdateNumber.OK;
            RaisePollingResult(resultData);
        }

        /// <summary>
        /// Reads a 4-byte count of seconds since 1980 and converts it to DateTime ticks through the
        /// base Seconds1980ToTicks.
        /// </summary>
        private Int64 Get1980DateTimeAsTicks(Byte[] data, ref Int32 dataIndex)
        {
            var seconds1980System = ByteArrayReader.GetDWord(data, ref dataIndex);
            return Seconds1980ToTicks(seconds1980System);
        }

        private DateTime Get1980DateTime(Byte[] data, ref Int32 dataIndex)
        {
            return new DateTime(Get1980DateTimeAsTicks(data, ref dataIndex));
        }

        /// <summary>
        /// A nonzero flag byte means Enable; zero means Disable.
        /// </summary>
        private EncryptionStatusValue GetEncryptionStatus(Boolean encryption)
        {
            var result = EncryptionStatusValue.Disable;
            if (encryption)
                result = EncryptionStatusValue.Enable;
            return result;
        }

        #region ILocalityReceiveProtocol - Data and Info
        /// <summary>
        /// The base class sees the raw chunk first. Then each of the first noOfBytes bytes goes to
        /// hunt or data handling according to the current mode. An exception stops processing of
        /// the rest of this chunk, is traced, and leaves the state machine where it was.
        /// </summary>
        public override void HandleReceivedData(byte[] bytesReceived, int noOfBytes, UInt16 elapsedMilliseconds, DateTime localityTime)
        {
            base.HandleReceivedData(bytesReceived, noOfBytes, elapsedMilliseconds, localityTime);

            try
            {
                for (var index = 0; index < noOfBytes; ++index)
                {
                    var databyte = bytesReceived[index];
                    if (IsInHuntMode())
                        HandleHuntMode(databyte);
                    else
                        HandleDataMode(databyte);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(
                  "Exception=" + ex.Message + " Source=" + ex.Source + ", StackTrace=" + ex.StackTrace);
            }
        }
        #endregion

        #region Handle Received State Machine
        /// <summary>
        /// Searches for the two-byte sync 243 followed by 244. Any other byte while idle keeps the
        /// machine hunting. A wrong second byte, or any unexpected state, resets the sequence so
        /// that searching restarts.
        /// </summary>
        protected void HandleHuntMode(Byte databyte)
        {
            if (HeaderSequence == HeaderSequenceType.NotReceiving)
            {
                if (databyte == 243)
                    HeaderSequence = HeaderSequenceType.Start1Rcvd;
                else
                {
                    HeaderSequence = HeaderSequenceType.NotReceiving;
                    GotoHuntMode();
                }
            }
            else if (HeaderSequence == HeaderSequenceType.Start1Rcvd)
            {
                if (databyte == 244)
                {
                    PackageSyncReceivedCV72v1();
                }
                else
                    ResetReceiveSequence();
            }
            else
                ResetReceiveSequence();
        }

        /// <summary>
        /// A new receive packet is created for each sync, so data from an earlier packet never
        /// carries over. Reception then continues at the length high byte in data mode.
        /// </summary>
        private void PackageSyncReceivedCV72v1()
        {
            DebugInfo.AddMethodInfo("Creating receive packet CV72 v1", true);

            m_DataPacketReceive = GetDataPacketForReceive();
            HeaderSequence = HeaderSequenceType.DataStringLen1;
            GotoDataMode();
        }
        #endregion
    }
}
