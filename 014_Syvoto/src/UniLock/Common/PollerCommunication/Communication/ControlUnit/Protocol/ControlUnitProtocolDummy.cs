/*
 * Stands in for the control-unit protocol on a product that lacks one, satisfying the transmit,
 * receive and packet-analyzer interfaces. Every packet builder, and most receive and analysis
 * methods, throws NotImplementedException. The events have empty accessors, so subscribers are
 * dropped and never called. IsPacketUsingCurrentProtocol, IsPacketFromExpectedUnit,
 * IsReceivingPackage and HookEvents return answers without throwing, so packet filtering and setup
 * can run against this class. Because the communication handler builds packets outside its try
 * block, a send with this protocol ends in an exception for the caller, not an Error status.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using System.Collections.Generic;
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol
{
    /// <summary>
    /// Dummy protocol class for a product that does not support control unit protocol
    /// </summary>
    public class ControlUnitProtocolDummy : IControlUnitProtocol, IControlUnitTransmitProtocol, IControlUnitReceiveProtocol, IPacketAnalyzer
    {
        /// <summary>
        /// The packet builders from here through GetAllTimetables all throw, so no transmit packet
        /// is ever produced.
        /// </summary>
        public IDataPacketTransmit GetPollPacket(ILocalityLiveData liveData, LDControlPoint controlPoint)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetCheckPacket(LDControlPoint controlPoint)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetResetCommand(ushort controlPointLid)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetToggleOutput(ushort controlPointLid, uint outputNumber)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetUnlockDoor(LDControlPoint controlPoint)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetArmAlarm(ushort controlPointLid, byte dasNumber, byte hour, byte minute)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetUnarmAlarm(ushort controlPointLid, byte dasNumber)
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetSecuritylevelTimetable(ushort controlPointLid, byte tableNumber, List<SecurityTimetableLevel> skiftList)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetExceptionSecuritylevelTimetable(ushort controlPointLid, List<byte> data)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetSpecialdayCalendar(ushort controlPointLid, List<byte> data)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetDriftString(ushort controlPointLid, List<byte> data)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetAllKeys(ushort controlPointLid, List<byte> data)
        {
            throw new NotImplementedException();
        }

        public IDataPacketTransmit GetAllTimetables(ushort controlPointLid, List<byte> data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The add and remove accessors do nothing, so += and -= are accepted silently, no handler
        /// is ever stored, and the event can never fire.
        /// </summary>
        public event Action<IDataPacketReceiver> PacketReceived
        {
            add { }
            remove { }
        }

        public event Action<string> ReceiveDataFinished
        {
            add { }
            remove { }
        }

        public event Action PacketWithChecksumErrorReceived
        {
            add { }
            remove { }
        }

        public event Action<ushort> Online
        {
            add { }
            remove { }
        }

        public event Action<IDataPacketReceiver> WaitingForPacketHandling
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Received data cannot be processed and throws; callers must not route incoming bytes
        /// here.
        /// </summary>
        public void HandleReceivedData(byte[] data, int length, ushort elapsedMilliSeconds, DateTime localityTime)
        {
            throw new NotImplementedException();
        }

        public bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            throw new NotImplementedException();
        }

        public bool IsRelayPacket(IDataPacket packet)
        {
            throw new NotImplementedException();
        }

        public bool IsPacketNack(IDataPacket packet)
        {
            throw new NotImplementedException();
        }

        public bool IsPacketNackAndHandleAsExpected(IDataPacket packet)
        {
            throw new NotImplementedException();
        }

        public bool IsCommunicationFailed(IDataPacket packet)
        {
            throw new NotImplementedException();
        }

        public bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit packet, IDataPacketReceiver receivedPacket)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This is a pure type test, so any packet that is a DataPacketLS10 or a subclass counts as
        /// current, and null gives false.
        /// </summary>
        public bool IsPacketUsingCurrentProtocol(IDataPacket packet)
        {
            return packet is DataPacketLS10;
        }

        public bool IsPacketFromExpectedUnit(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            // Both packets must be the LS10 transmit and receiver types; a null or any other type
            // gives false rather than an exception. Otherwise, the result is whether the two
            // ReceiverUnitID values are equal.
            var transmitted = transmittedPacket as DataPacketTransmitLS10;
            var received = receivedPacket as DataPacketReceiverLS10;
            if (transmitted == null || received == null)
                return false;

            return received.ReceiverUnitID == transmitted.ReceiverUnitID;
        }

        public bool IsPacketNackFromUnit(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public void HandleDataStringEndReached()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always reports that no package is being received, which matches the fact that nothing
        /// can be received.
        /// </summary>
        public bool IsReceivingPackage()
        {
            return false;
        }

        /// <summary>
        /// There are no events to hook, so the method returns at once.
        /// </summary>
        public void HookEvents()
        {
        }
    }
}
