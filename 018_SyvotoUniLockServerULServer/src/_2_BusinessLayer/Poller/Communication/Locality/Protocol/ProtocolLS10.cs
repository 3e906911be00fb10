namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
    using Syvoto.UniLock.Common.PollerCommunication.Objects;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;

    /// <summary>
    /// The protocol LS1.0 for the control units on the locality bus.
    /// Frames are the <see cref="DataPacketLS10"/> frames: 0xF2 0x02, string number, payload length,
    /// command, payload (starting with the unit's LID) and the XOR checksum.
    /// The relayed bus data of the locality protocol is parsed into <see cref="DataPacketReceiverLS10"/>
    /// packets and passed on through <see cref="PacketReceived"/>.
    /// Not available (they throw <see cref="NotImplementedException"/>, as in <see cref="ControlUnitProtocolDummy"/>),
    /// because the payload of their command is defined nowhere in the code: reset (no LS1.0 command),
    /// unlock door (no LS1.0 command), remove one or all persons (KeyDelete key layout), set time
    /// (DateAndTime layout), single, empty and empty-exception timetables and security level timetables
    /// (timetable and shift encodings). For the same reason the poll and check replies are passed on
    /// as packets but not decoded into I/O status, log entries or checksums.
    /// </summary>
    public class ProtocolLS10 : IControlUnitProtocol, IControlUnitTransmitProtocol, IControlUnitReceiveProtocol, IPacketAnalyzer
    {
        #region Fields

        private readonly IPollerDriverFactory m_Factory;
        private DataPacketReceiverLS10 m_DataPacketReceive;
        private HeaderSequenceType m_HeaderSequence;
        private CommunicationMode m_CommunicationMode;

        #endregion Fields

        #region Events

        /// <summary>
        /// An LS1.0 frame is handled as soon as it is complete, so nothing waits for handling
        /// and subscribers are not kept.
        /// </summary>
        public event Action<IDataPacketReceiver> WaitingForPacketHandling
        {
            add { }
            remove { }
        }

        public event Action<IDataPacketReceiver> PacketReceived;
        public event Action<string> ReceiveDataFinished;
        public event Action PacketWithChecksumErrorReceived;

        #endregion Events

        #region Constructors

        /// <summary>
        /// The helper classes and the control unit loader serve the decoding of poll replies
        /// (key codes to persons, LID to control point), which is not available for LS1.0.
        /// </summary>
        public ProtocolLS10(IPollerDriverFactory factory, IPollerHelperClasses pollerHelperClasses, IControlUnitLoader controlUnitLoader)
        {
            m_Factory = factory;
            ResetReceiveSequence();
        }

        #endregion Constructors

        #region Static frame checks

        /// <summary>
        /// A reply is expected when both are LS1.0 packets and the reply has the command the
        /// transmitted packet expects, or the transmitted packet expects no response.
        /// </summary>
        public static bool IsExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            var transmitted = transmittedPacket as DataPacketTransmitLS10;
            var received = receivedPacket as DataPacketReceiverLS10;
            if (transmitted == null || received == null)
                return false;

            return received.Command == transmitted.ExpectedResponse || !transmitted.HasExpectedResponse();
        }

        public static bool IsNack(IDataPacket packet)
        {
            var packetLS10 = packet as DataPacketLS10;
            if (packetLS10 == null)
                return false;

            return packetLS10.Command == LS10Command.Nak;
        }

        public static bool IsCurrentProtocol(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            return transmittedPacket is DataPacketTransmitLS10 && receivedPacket is DataPacketReceiverLS10;
        }

        public static bool IsCurrentProtocol(IDataPacket packet)
        {
            return packet is DataPacketLS10;
        }

        #endregion Static frame checks

        #region IControlUnitTransmitProtocol

        public IDataPacketTransmit GetPollPacket(ILocalityLiveData liveData, LDControlPoint controlPoint)
        {
            return new DataPacketTransmitLS10(LS10Command.PollRequest, controlPoint.LID);
        }

        public IDataPacketTransmit GetCheckPacket(LDControlPoint controlPoint)
        {
            return new DataPacketTransmitLS10(LS10Command.CheckRequest, controlPoint.LID);
        }

        public IDataPacketTransmit GetResetCommand(ushort controlPointLid)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// One function code per output, output 1 first: the outputs before the given one keep
        /// their state and the given one is toggled.
        /// </summary>
        public IDataPacketTransmit GetToggleOutput(ushort controlPointLid, uint outputNumber)
        {
            var data = Enumerable.Repeat((byte)LS10ActivateOutputFunctions.NoChange, (int)(outputNumber - 1)).ToList();
            data.Add((byte)LS10ActivateOutputFunctions.Toggle);
            return new DataPacketTransmitLS10(LS10Command.ActivateOutput, controlPointLid, data);
        }

        public IDataPacketTransmit GetUnlockDoor(LDControlPoint controlPoint)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The hour and minute come BCD coded from the caller and go on the wire as they are.
        /// </summary>
        public IDataPacketTransmit GetArmAlarm(ushort controlPointLid, byte dasNumber, byte hour, byte minute)
        {
            return new DataPacketTransmitLS10(LS10Command.DasArm, controlPointLid, new List<byte> { dasNumber, hour, minute });
        }

        public IDataPacketTransmit GetUnarmAlarm(ushort controlPointLid, byte dasNumber)
        {
            return new DataPacketTransmitLS10(LS10Command.DasUnarm, controlPointLid, new List<byte> { dasNumber });
        }

        public IDataPacketTransmit GetRemovePerson(ushort controlPointLid, long keyCode)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetRemoveAllPersons(ushort controlPointLid)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetTime()
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetSingleTimetable(ushort controlPointLid, byte tableNumber, List<TimetablePeriod> tidsperioder)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetEmptyTimetable(ushort controlPointLid, byte tableNumber)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetEmptyTimetableException(ushort controlPointLid, byte tableNumber)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetTimetableExceptions(ushort controlPointLid, List<byte> data)
        {
            return new DataPacketTransmitLS10(LS10Command.ExceptionTimetable, controlPointLid, data);
        }

        public IDataPacketTransmit GetSecuritylevelTimetable(ushort controlPointLid, byte tableNumber, List<SecurityTimetableLevel> skiftList)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetExceptionSecuritylevelTimetable(ushort controlPointLid, List<byte> data)
        {
            return new DataPacketTransmitLS10(LS10Command.ExceptionSecuritylevel, controlPointLid, data);
        }

        public IDataPacketTransmit GetSpecialdayCalendar(ushort controlPointLid, List<byte> data)
        {
            return new DataPacketTransmitLS10(LS10Command.SpecialdayCalendar, controlPointLid, data);
        }

        public IDataPacketTransmit GetDriftString(ushort controlPointLid, List<byte> data)
        {
            return new DataPacketTransmitLS10(LS10Command.Operation, controlPointLid, data);
        }

        /// <summary>
        /// The data is the key header and key records the caller packed.
        /// </summary>
        public IDataPacketTransmit GetAllKeys(ushort controlPointLid, List<byte> data)
        {
            return new DataPacketTransmitLS10(LS10Command.KeyAdd, controlPointLid, data);
        }

        public IDataPacketTransmit GetAllTimetables(ushort controlPointLid, List<byte> data)
        {
            return new DataPacketTransmitLS10(LS10Command.Timetable, controlPointLid, data);
        }

        #endregion IControlUnitTransmitProtocol

        #region IControlUnitReceiveProtocol

        /// <summary>
        /// Only the first length bytes are parsed; a frame may span several calls.
        /// </summary>
        public void HandleReceivedData(byte[] data, int length, ushort elapsedMilliSeconds, DateTime localityTime)
        {
            CommunicationLogger.TraceBytes(length, data);
            for (var index = 0; index < length; index++)
            {
                HandleReceivedByte(data[index]);
            }
        }

        #endregion IControlUnitReceiveProtocol

        #region IPacketAnalyzer

        public bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            return IsExpected(transmittedPacket, receivedPacket);
        }

        /// <summary>
        /// The control unit is the end of the chain, so it relays nothing.
        /// </summary>
        public bool IsRelayPacket(IDataPacket packet)
        {
            return false;
        }

        public bool IsPacketNack(IDataPacket packet)
        {
            return IsNack(packet);
        }

        public bool IsPacketNackAndHandleAsExpected(IDataPacket packet)
        {
            return IsNack(packet);
        }

        public bool IsCommunicationFailed(IDataPacket packet)
        {
            return false;
        }

        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit packet, IDataPacketReceiver receivedPacket)
        {
            return IsCurrentProtocol(packet, receivedPacket);
        }

        public bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            return IsCurrentProtocol(packet);
        }

        #endregion IPacketAnalyzer

        #region IControlUnitProtocol

        /// <summary>
        /// The reply carries the LID of the answering unit, which must be the addressed one.
        /// </summary>
        public bool IsPacketFromExpectedUnit(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            var transmitted = transmittedPacket as DataPacketTransmitLS10;
            var received = receivedPacket as DataPacketReceiverLS10;
            if (transmitted == null || received == null)
                return false;

            return received.ReceiverUnitID == transmitted.ReceiverUnitID;
        }

        public bool IsPacketNackFromUnit(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            return IsPacketFromExpectedUnit(transmittedPacket, receivedPacket) && IsNack(receivedPacket);
        }

        public void Clear()
        {
            ResetReceiveSequence();
        }

        /// <summary>
        /// The data string ended: a frame not complete by now is dropped.
        /// </summary>
        public void HandleDataStringEndReached()
        {
            if (IsReceivingPackage())
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo("Data string ended within packet: " + m_DataPacketReceive);
            }
            ResetReceiveSequence();
        }

        public bool IsReceivingPackage()
        {
            return m_CommunicationMode == CommunicationMode.Datamode;
        }

        /// <summary>
        /// The LS1.0 frames reach this protocol as the bus data the locality protocol relays.
        /// </summary>
        public void HookEvents()
        {
            ILocalityProtocol localityProtocol = m_Factory.GetLocalityProtocol();
            if (localityProtocol == null)
            {
                return;
            }

            localityProtocol.RelayedDataReceived += HandleReceivedData;
        }

        #endregion IControlUnitProtocol

        #region Handle Received State Machine

        private void HandleReceivedByte(byte databyte)
        {
            switch (m_HeaderSequence)
            {
                case HeaderSequenceType.SynCharHigh:
                    if (databyte == (byte)LS10Const.SyncChar)
                    {
                        m_DataPacketReceive = new DataPacketReceiverLS10();
                        m_DataPacketReceive.HeaderData.Add(databyte);
                        m_HeaderSequence = HeaderSequenceType.DC20ID;
                        m_CommunicationMode = CommunicationMode.Datamode;
                    }
                    break;

                case HeaderSequenceType.DC20ID:
                    if (databyte == (byte)LS10Const.Dc20Id)
                    {
                        m_DataPacketReceive.HeaderData.Add(databyte);
                        m_HeaderSequence = HeaderSequenceType.StringNumber;
                    }
                    else
                    {
                        ResetReceiveSequence();
                    }
                    break;

                case HeaderSequenceType.StringNumber:
                    m_DataPacketReceive.HeaderData.Add(databyte);
                    m_DataPacketReceive.StringNumber = databyte;
                    m_HeaderSequence = HeaderSequenceType.StringLengthLow;
                    break;

                case HeaderSequenceType.StringLengthLow:
                    m_DataPacketReceive.HeaderData.Add(databyte);
                    m_DataPacketReceive.StringLength = databyte;
                    m_HeaderSequence = HeaderSequenceType.CommandLow;
                    break;

                case HeaderSequenceType.CommandLow:
                    m_DataPacketReceive.HeaderData.Add(databyte);
                    m_DataPacketReceive.Command = (LS10Command)databyte;
                    m_HeaderSequence = m_DataPacketReceive.StringLength == 0 ? HeaderSequenceType.ChecksumLow : HeaderSequenceType.Data;
                    break;

                case HeaderSequenceType.Data:
                    m_DataPacketReceive.Data.Add(databyte);
                    if (m_DataPacketReceive.Data.Count == m_DataPacketReceive.StringLength)
                        m_HeaderSequence = HeaderSequenceType.ChecksumLow;
                    break;

                case HeaderSequenceType.ChecksumLow:
                    m_DataPacketReceive.Checksum = databyte;
                    HandleReceivedPacket(m_DataPacketReceive);
                    break;

                default:
                    ResetReceiveSequence();
                    break;
            }
        }

        /// <summary>
        /// The payload starts with the LID of the answering unit, high byte first.
        /// </summary>
        private void HandleReceivedPacket(DataPacketReceiverLS10 packet)
        {
            ResetReceiveSequence();
            if (packet.Data.Count >= 2)
            {
                packet.ReceiverUnitID = (ushort)((packet.Data[0] << 8) | packet.Data[1]);
            }

            if (packet.Checksum != packet.CalculateChecksum())
            {
                PacketWithChecksumErrorReceived?.Invoke();
                return;
            }

            PacketReceived?.Invoke(packet);
            ReceiveDataFinished?.Invoke(packet.ToString());
        }

        private void ResetReceiveSequence()
        {
            m_HeaderSequence = HeaderSequenceType.SynCharHigh;
            m_CommunicationMode = CommunicationMode.Huntmode;
        }

        #endregion Handle Received State Machine
    }
}
