/*
 * Describes a control-unit protocol in two halves. IControlUnitTransmitProtocol builds an
 * IDataPacketTransmit for each command, and IControlUnitReceiveProtocol takes raw bytes through
 * HandleReceivedData and reports through events. IControlUnitProtocol joins both with
 * IPacketAnalyzer and adds checks that pair a sent packet with a received one, plus Clear,
 * HookEvents and data-string-end handling. IControlUnitProtocolWithEvents adds four typed events
 * for online, IO status, check results and log entries.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol
{
	public interface IControlUnitProtocol : IControlUnitTransmitProtocol, IControlUnitReceiveProtocol, IPacketAnalyzer
	{
		/// <summary>
		/// Both checks take the transmitted packet together with the received one, so the caller
		/// has to keep the packet it sent in order to judge an answer.
		/// </summary>
		bool IsPacketFromExpectedUnit(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket);
		bool IsPacketNackFromUnit(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket);
		void Clear();
        void HandleDataStringEndReached();
        bool IsReceivingPackage();
        void HookEvents();
	}	  
    
    /// <summary>
    /// Listing the three base interfaces again has no effect, since IControlUnitProtocol already
    /// inherits them; each member is still implemented once.
    /// </summary>
    public interface IControlUnitProtocolWithEvents : IControlUnitProtocol, IControlUnitTransmitProtocol, IControlUnitReceiveProtocol, IPacketAnalyzer
    {
        event Action< ushort > Online;
        /// <summary>
        /// Action parameters carry no names, so the order LDControlPoint, byte, byte, DateTime is
        /// all a handler is given.
        /// </summary>
        event Action< LDControlPoint, byte, byte, DateTime > IOStatusReceived;
        event Action< ResultDataControlpoint, DateTime > ControlUnitCheck;
        event Action< LDControlPoint, List< dbLogEntry > > LogEntriesReceived;
    }

	public interface IControlUnitTransmitProtocol
	{
		/// <summary>
		/// This is the only builder that also takes locality live data.
		/// </summary>
		IDataPacketTransmit GetPollPacket(ILocalityLiveData liveData, LDControlPoint controlPoint);
		IDataPacketTransmit GetCheckPacket(LDControlPoint controlPoint);
		IDataPacketTransmit GetResetCommand(ushort controlPointLid);
		IDataPacketTransmit GetToggleOutput(ushort controlPointLid, uint outputNumber);
		IDataPacketTransmit GetUnlockDoor(LDControlPoint controlPoint);
		IDataPacketTransmit GetArmAlarm(ushort controlPointLid, byte dasNumber, byte hour, byte minute);
		IDataPacketTransmit GetUnarmAlarm(ushort controlPointLid, byte dasNumber);
		IDataPacketTransmit GetRemovePerson(ushort controlPointLid, Int64 keyCode);
		IDataPacketTransmit GetRemoveAllPersons(ushort controlPointLid);
		IDataPacketTransmit GetTime();
		/// <summary>
		/// The fully qualified List and TimetablePeriod name the same types that the using
		/// directives already import.
		/// </summary>
		IDataPacketTransmit GetSingleTimetable(ushort controlPointLid, byte tableNumber, System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.TimetablePeriod> tidsperioder);
		IDataPacketTransmit GetEmptyTimetable(ushort controlPointLid, byte tableNumber);
		IDataPacketTransmit GetEmptyTimetableException(ushort controlPointLid, byte tableNumber);
		IDataPacketTransmit GetTimetableExceptions(ushort controlPointLid, System.Collections.Generic.List<byte> data);
		IDataPacketTransmit GetSecuritylevelTimetable(ushort controlPointLid, byte tableNumber, System.Collections.Generic.List<SecurityTimetableLevel> skiftList);
		IDataPacketTransmit GetExceptionSecuritylevelTimetable(ushort controlPointLid, System.Collections.Generic.List<byte> data);
		IDataPacketTransmit GetSpecialdayCalendar(ushort controlPointLid, System.Collections.Generic.List<byte> data);
		IDataPacketTransmit GetDriftString(ushort controlPointLid, System.Collections.Generic.List<byte> data);
		IDataPacketTransmit GetAllKeys(ushort controlPointLid, List<byte> data);
		IDataPacketTransmit GetAllTimetables(ushort controlPointLid, List<byte> data);
	}

	public interface IControlUnitReceiveProtocol
	{
		event Action<IDataPacketReceiver> WaitingForPacketHandling;
		event Action<IDataPacketReceiver> PacketReceived;
		event Action<string> ReceiveDataFinished;
		event Action PacketWithChecksumErrorReceived;
		/// <summary>
		/// elapsedMilliSeconds is a ushort, so it holds at most 65535, the same type as
		/// IReceivedDataQueueReader.ElapsedMilliseconds.
		/// </summary>
		void HandleReceivedData(byte[] data, int length, ushort elapsedMilliSeconds, DateTime localityTime);
	}
}
