/*
 * Implements the CV12 locality protocol: it builds CV12 request packets, reassembles CV12
 * responses from incoming byte chunks and turns them into polling results or relayed bus data.
 * HandleReceivedData reads a three-byte header in each chunk (flags, length, command) and keeps
 * unfinished packets in a dictionary keyed by command byte. On the last part it dispatches the
 * packet through HandleReceivedPacket. Product name and data counter responses become device info
 * and counter results raised as PollingResult, while BusDataFromLs10 payloads are forwarded as
 * relayed data. Packet pairs that are not CV12 are judged by the firmware protocol set through
 * SetLocalityFirmwareProtocol.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public class ProtocolCV12 : ProtocolLocalityBase, ILocalityProtocol, ILocalityTransmitProtocol, IInvalidResponseTransmitProtocol, ILocalityReceiveProtocol, IDataReceiveProtocol, IPacketAnalyzer
    {
        #region Fields
        /// <summary>
        /// Partly received packets keyed by command byte. At most one unfinished packet per command
        /// can be pending, and a later chunk with the same command continues it.
        /// </summary>
        private Dictionary<byte, DataPacketReceiverCV12> m_ReceivePacketCollection;
        /// <summary>
        /// Set by SetLocalityFirmwareProtocol. IsPacketExpected needs it whenever either packet is
        /// not a CV12 packet.
        /// </summary>
        private IProtocolFirmware m_FirmwareProtocol;
        #endregion Fields

        #region Constructor
        public ProtocolCV12(IEncryptionFactory encryptionFactory, ILiveData liveData)
            : base(encryptionFactory, liveData)
        {
            m_ReceivePacketCollection = new Dictionary<byte, DataPacketReceiverCV12>();
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// This request is answered by DataCountersResponse, which HandleDataCountersResponse
        /// decodes.
        /// </summary>
        public IDataPacketTransmit GetCheckUnitPacket()
        {
            return new DataPacketTransmitCV12(CV12Command.DataCountersRequest);
        }
        /// <summary>
        /// This hides the base method instead of overriding it. Through a ProtocolBase reference
        /// the base version runs and throws; through this type the call returns null.
        /// </summary>
        public IDataPacketTransmit GetSetTimePacket(DateTime? dateTime = null)
        {
            return null;
        }
        public IDataPacketTransmit GetRelayPacket(IDataPacketTransmit controlUnitPacket)
        {
            // Wraps the control unit packet in a CV12 packet; the retry settings are then copied
            // from the wrapped packet.
            IDataPacketTransmit packet = new DataPacketTransmitCV12(controlUnitPacket);
            SetRelayPacketProperties(packet, controlUnitPacket);
            return packet;
        }
        public override IDataPacketTransmit GetProductNameRequest()
        {
            return new DataPacketTransmitCV12(CV12Command.ProductNameRequest);
        }
        public IEnumerable<IDataPacketTransmit> GetVerificationSteps()
        {
            // Verification consists of the product name request alone.
            yield return GetProductNameRequest();
        }
        public void SetLocalityFirmwareProtocol(IProtocolFirmware firmwareProtocol)
        {
            m_FirmwareProtocol = firmwareProtocol;
        }
        public override bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            DataPacketTransmitCV12 transmitCV12 = transmittedPacket as DataPacketTransmitCV12;
            DataPacketReceiverCV12 receiveCV12 = receivedPacket as DataPacketReceiverCV12;
            // On this path m_FirmwareProtocol must already be set; otherwise the call below throws
            // NullReferenceException.
            if (transmitCV12 == null || receiveCV12 == null)
            {
                // Pass packets to bootloader / firmware
                return m_FirmwareProtocol.IsPacketExpected(transmittedPacket, receivedPacket);
            }
            // Matches when the response command equals the one the request expects, or when the
            // request expects no response at all.
            return (receiveCV12.Command == transmitCV12.ExpectedResponse) || !transmitCV12.HasExpectedResponse();
        }
        public bool IsRelayPacket(IDataPacket packet)
        {
            DataPacketCV12 cv12 = packet as DataPacketCV12;
            if (cv12 == null)
            {
                return false;
            }
            // Bus data in either direction counts as relay traffic. HandleReceivedData does not
            // raise PacketReceived or ReceiveDataFinished for such packets.
            return (cv12.Command == CV12Command.BusDataFromLs10) || (cv12.Command == CV12Command.BusDataToLs10);
        }
        public bool IsPacketNack(IDataPacket packet)
        {
            return false;
        }
        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            return ((transmittedPacket is DataPacketTransmitCV12) && (receivedPacket is DataPacketReceiverCV12));
        }
        public bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            return (packet is DataPacketCV12);
        }
        #endregion Methods
        #region Overrides
        public bool ExpectingBootloaderResponse
        {
            get;
            set;
        }
        /// <summary>
        /// Each chunk has a flag byte (bit 7 marks the last part, and zero low bits start a fresh
        /// receiver), a length byte, a command byte and then data. Example: 80 03 C a b c is a
        /// one-part packet, which gets StringLength 3 and data abc and is dispatched at once. A
        /// chunk 00 02 C a b is stored under C. A later 81 01 C c finds it, raises StringLength to
        /// 3, appends c and dispatches.
        /// </summary>
        public override void HandleReceivedData(byte[] bytesReceived, int noOfBytes, ushort elapsedMilliseconds, DateTime localityTime)
        {
            CommunicationLogger.TraceBytes(noOfBytes, bytesReceived);
            base.HandleReceivedData(bytesReceived, noOfBytes, elapsedMilliseconds, localityTime);
            // Starts from the current receiver, which byte 0 or byte 2 may replace when a new
            // packet begins.
            DataPacketReceiverCV12 receiveCV12 = m_DataPacketReceive as DataPacketReceiverCV12;
            int dataCounter = 0;
            byte stringLength = 0;
            bool lastPart = false;
            for (; dataCounter < bytesReceived.Length; dataCounter++)
            {
                byte rxByte = bytesReceived[dataCounter];
                if (dataCounter == 0)
                {
                    if ((rxByte & 0x80) == 0x80)
                    {
                        lastPart = true;
                    }
                    if ((rxByte & 0x7F) == 0)
                    {
                        m_DataPacketReceive = new DataPacketReceiverCV12();
                        receiveCV12 = m_DataPacketReceive as DataPacketReceiverCV12;
                    }
                }
                else if (dataCounter == 1)
                {
                    stringLength = rxByte;
                }
                else if (dataCounter == 2)
                {
                    // A pending packet for this command takes precedence over the receiver chosen
                    // at byte 0. Otherwise a new receiver starts, even if byte 0 already created
                    // one.
                    if (!m_ReceivePacketCollection.TryGetValue(rxByte, out receiveCV12))
                    {
                        // Start new Packet
                        m_DataPacketReceive = new DataPacketReceiverCV12();
                        receiveCV12 = (DataPacketReceiverCV12)m_DataPacketReceive;
                    }
                    // The length accumulates over all parts, so StringLength ends as the sum of
                    // the part lengths.
                    receiveCV12.StringLength += stringLength;
                    receiveCV12.Command = (CV12Command)rxByte;
                }
                else
                {
                    if (receiveCV12 != null)
                    {
                        // ProductNameWithSecurityInfo - SecurityInfo is placed inline with the product name rather than the data segment
                        if (receiveCV12.Command == CV12Command.ProductNameResponse &&
                            bytesReceived.Length >= 19 &&
                            bytesReceived[5] == 9 &&
                            bytesReceived[8] == 3 &&
                            bytesReceived[9] == 1 &&
                            bytesReceived[10] == 25)
                        {
                            // When the header test above matches, the 11 bytes from offset 8 are
                            // moved to offset 3, where the data copy starts. The length is set to
                            // 11 so that only those bytes are kept.
                            receiveCV12.StringLength = stringLength = 11;
                            Array.Copy(bytesReceived, 8, bytesReceived, 3, 11);
                        }

                        // Copies at most the declared length, and fewer if the chunk is short; for
                        // example, length 5 with 3 bytes left copies 3.
                        byte dataLength = (byte)Math.Min(stringLength, (bytesReceived.Length - dataCounter));
                        var data = new byte[dataLength];
                        Array.Copy(bytesReceived, dataCounter, data, 0, dataLength);
                        receiveCV12.Data.AddRange(data);
                        // Skips past the copied bytes; the loop's own increment then moves one
                        // index further.
                        dataCounter += dataLength;
                        if (lastPart)
                        {
                            // Relay packets are not announced as received packets; their data goes
                            // out through HandleRelayPacket instead.
                            if (!IsRelayPacket(receiveCV12))
                            {
                                RaisePacketReceived(receiveCV12);
                            }
                            HandleReceivedPacket(receiveCV12);
                            if (!IsRelayPacket(receiveCV12))
                            {
                                SignalDataFinished(receiveCV12);
                            }
                            // The finished packet leaves the pending dictionary, and any remaining
                            // bytes of the chunk are not read.
                            m_ReceivePacketCollection.Remove((byte)receiveCV12.Command);
                            return;
                        }
                        // This is not the last part, so the packet stays pending until the next
                        // chunk with this command byte continues it.
                        m_ReceivePacketCollection[(byte)receiveCV12.Command] = receiveCV12;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceWarningWithMethodInfo("Packet is null");
                    }
                }
            }
        }
        protected override bool IsNack(IDataPacket packet)
        {
            return false;
        }
        protected override bool IsPacketValid(IDataPacketReceiver packet)
        {
            DataPacketCV12 packetCV12 = packet as DataPacketCV12;
            if (packetCV12 == null)
            {
                return false;
            }
            // Any CV12 packet with a non-zero command counts as valid.
            return (packetCV12.Command != 0);
        }
        #endregion Abstract implementation
        #region Private
        private void HandleReceivedPacket(IDataPacketReceiver dataPacket)
        {
            DataPacketReceiverCV12 dataPacketCV12 = dataPacket as DataPacketReceiverCV12;
            if (dataPacketCV12 == null)
            {
                return;
            }
            try
            {
                switch (dataPacketCV12.Command)
                {
                    case CV12Command.ProductNameResponse:
                        {
                            HandleProductNameResponse(dataPacketCV12);
                            break;
                        }
                    case CV12Command.DataCountersResponse:
                        {
                            HandleDataCountersResponse(dataPacketCV12);
                            break;
                        }
                    case CV12Command.BusDataFromLs10:
                        {
                            // With offset and checksum size both 0, the whole data list is the
                            // relay payload.
                            HandleRelayPacket(dataPacketCV12, 0, 0);
                            break;
                        }
                }
            }
            catch (Exception exception)
            {
                string errorMsg = string.Format("ReceivedCV12String exception: {0}", exception);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(errorMsg);
                // A failure in a decoder is traced, and the finished signal is still sent for the
                // packet.
                SignalDataFinished(dataPacketCV12);
            }
        }
        private void HandleDataCountersResponse(IDataPacketReceiver dataPacket)
        {
            // Reads the fields in order: uptime in seconds, five DWords for PC traffic (sent
            // packets, sent bytes, received packets, received bytes, errors), the same five for
            // device traffic, then the switch and jumper bytes, 46 bytes in all.
            ResultDataUSBDataCounters dataCounters = new ResultDataUSBDataCounters();
            var index = 0;
            var data = dataPacket.Data.ToArray();
            var unlockingTimeValue = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.UpTime = new TimeSpan(0, 0, (int)unlockingTimeValue);
            dataCounters.DataCounters.ToPc.Sent.Packets.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToPc.Sent.Bytes.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToPc.Received.Packets.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToPc.Received.Bytes.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToPc.Errors.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToDevices.Sent.Packets.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToDevices.Sent.Bytes.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToDevices.Received.Packets.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToDevices.Received.Bytes.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.DataCounters.ToDevices.Errors.Value = ByteArrayReader.GetDWord(data, ref index);
            dataCounters.SwitchValue = ByteArrayReader.GetByte(data, ref index);
            dataCounters.JumperValue = ByteArrayReader.GetByte(data, ref index);
            dataCounters.OID = m_LiveData.OID;
            var localityCV12 = GetLocality() as LDLocalityCV12;
            if (localityCV12 != null)
            {
                if (localityCV12.ConnectionSetup != null)
                {
                    dataCounters.ParentOID = localityCV12.ConnectionSetup.OID;
                }
                // A switch value that differs from the configured IDSwitch raises
                // ConnectionInterrupted, and the counters are still reported afterwards.
                if (localityCV12.IDSwitch != dataCounters.SwitchValue)
                {
                    RaiseConnectionInterrupted();
                }
            }
            RaisePollingResult(dataCounters);
        }
        private void HandleProductNameResponse(IDataPacketReceiver dataPacket)
        {
            // The factory chooses the device info class from the raw data. The OIDs then link the
            // result to this unit and its connection setup.
            IDeviceInfoUSB deviceInfo = DeviceInfoUsbFactory.GetDeviceInfoClass(dataPacket.Data.ToArray());
            deviceInfo.OID = m_LiveData.OID;
            var locality = GetLocality();
            if (locality != null)
            {
                deviceInfo.ParentOID = locality.ConnectionSetup.OID;
            }
            RaisePollingResult(deviceInfo);
        }
        #endregion // Private
    }
}
