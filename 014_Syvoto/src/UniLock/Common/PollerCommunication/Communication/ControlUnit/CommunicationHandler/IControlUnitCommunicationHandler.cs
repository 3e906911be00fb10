/*
 * Declares the sends a poller makes to control units, each returning a CommunicationStatus. Most
 * commands address a unit by ushort LID; poll, check and unlock take the full LDControlPoint, and
 * SendTimeControlUnit takes no target at all.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler
{
	public interface IControlUnitCommunicationHandler
	{
		/// <summary>
		/// Ok, Success and several other CommunicationStatus names alias Ready, so comparing a
		/// result against any of them tests the same value.
		/// </summary>
		CommunicationStatus SendPollControlUnit(LDControlPoint kPunkt);
		CommunicationStatus SendCheckControlUnit(LDControlPoint kPunkt);
		CommunicationStatus SendResetCommand(ushort LID);
		CommunicationStatus SendToggleOutput(ushort LID, uint outputNumber);
		CommunicationStatus SendUnlockDoor(LDControlPoint kpunkt);
		CommunicationStatus SendArmAlarm(ushort LID, byte dasNumber, byte hour, byte minute);
		CommunicationStatus SendUnarmAlarm(ushort LID, byte dasNumber);
		CommunicationStatus SendRemovePerson(ushort LID, Int64 keyCode);
		CommunicationStatus SendRemoveAllPersons(ushort LID);
		CommunicationStatus SendTimeControlUnit();
		CommunicationStatus SendSingleTimetable(ushort LID, byte tableNumber, List<TimetablePeriod> tidsperioder);
		CommunicationStatus SendEmptyTimeTable(ushort LID, byte tableNumber);
		/// <summary>
		/// This and several later sends take a prepared List&lt;byte&gt; rather than typed entries,
		/// so the caller builds those bytes itself.
		/// </summary>
		CommunicationStatus SendTimetableExceptions(ushort LID, List<byte> data);
		CommunicationStatus SendSecuritylevelTimetable(ushort LID, byte tableNumber, List<SecurityTimetableLevel> skiftList);
		CommunicationStatus SendExceptionSecuritylevelTimetable(ushort LID, List<byte> data);
		CommunicationStatus SendSpecialdayCalendar(ushort LID, List<byte> data);
		CommunicationStatus SendDriftString(ushort LID, List<byte> data);
		CommunicationStatus SendSeveralKeys(ushort LID, List<byte> data);
		CommunicationStatus SendAllTimetables(ushort LID, List<byte> data);
	}
}
