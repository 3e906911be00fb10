/*
 * Turns control-unit commands into packets and sends them through the locality link. Each Send
 * method asks the factory for the current control-unit protocol on every call, has it build a
 * packet, and hands the packet to HandleTransmit. HandleTransmit relays the packet through the
 * factory's locality communication handler and reports a CommunicationStatus. Only the relay is
 * guarded, so an exception thrown while building a packet reaches the caller of the Send method.
 * SendEmptyTimeTable is the one method that sends two packets in sequence.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler
{
    public class ControlUnitCommunicationHandler : IControlUnitCommunicationHandler
    {
        /// <summary>
        /// The factory is queried on every send and is never cached, so it decides both the
        /// protocol and the relay handler at the time of each call.
        /// </summary>
        private readonly IPollerDriverFactory m_Factory;
        /// <summary>
        /// Kept only so the poll packet can be built from the locality's live state.
        /// </summary>
        private readonly ILocalityLiveData m_LocalityLiveData;

        public ControlUnitCommunicationHandler(IPollerDriverFactory factory, ILocalityLiveData liveData)
        {
            m_Factory = factory;
            m_LocalityLiveData = liveData;
        }

        public CommunicationStatus SendPollControlUnit(LDControlPoint controlUnit)
        {
            // Only the poll packet is built from the live data given to the constructor; the other
            // packets use just the arguments.
            var packet = GetControlUnitProtocol().GetPollPacket(m_LocalityLiveData, controlUnit);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendCheckControlUnit(LDControlPoint controlUnit)
        {
            var packet = GetControlUnitProtocol().GetCheckPacket(controlUnit);
            return HandleTransmit(packet);

        }

        public CommunicationStatus SendResetCommand(ushort LID)
        {
            var packet = GetControlUnitProtocol().GetResetCommand(LID);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendToggleOutput(ushort LID, uint outputNumber)
        {
            var packet = GetControlUnitProtocol().GetToggleOutput(LID, outputNumber);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendUnlockDoor(LDControlPoint kpunkt)
        {
            var packet = GetControlUnitProtocol().GetUnlockDoor(kpunkt);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendArmAlarm(ushort LID, byte dasNumber, byte hour, byte minute)
        {
            var packet = GetControlUnitProtocol().GetArmAlarm(LID, dasNumber, hour, minute);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendUnarmAlarm(ushort LID, byte dasNumber)
        {
            var packet = GetControlUnitProtocol().GetUnarmAlarm(LID, dasNumber);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendRemovePerson(ushort LID, long keyCode)
        {
            var packet = GetControlUnitProtocol().GetRemovePerson(LID, keyCode);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendRemoveAllPersons(ushort LID)
        {
            var packet = GetControlUnitProtocol().GetRemoveAllPersons(LID);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendTimeControlUnit()
        {
            // The time packet takes no unit id, so the protocol alone decides which units it is
            // addressed to.
            var packet = GetControlUnitProtocol().GetTime();
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendSingleTimetable(ushort LID, byte tableNumber, List<TimetablePeriod> tidsperioder)
        {
            var packet = GetControlUnitProtocol().GetSingleTimetable(LID, tableNumber, tidsperioder);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendEmptyTimeTable(ushort LID, byte tableNumber)
        {
            var packet = GetControlUnitProtocol().GetEmptyTimetable(LID, tableNumber);
            // The exception table is cleared only if the main table was accepted with Ready. The
            // status returned is that of the last packet sent, so any other first result skips the
            // second packet and is passed back unchanged.
            var returnStatus = HandleTransmit(packet);

            if (returnStatus == CommunicationStatus.Ready)
            {
                packet = GetControlUnitProtocol().GetEmptyTimetableException(LID, tableNumber);
                returnStatus = HandleTransmit(packet);
            }

            return returnStatus;
        }

        public CommunicationStatus SendTimetableExceptions(ushort LID, List<byte> data)
        {
            var packet = GetControlUnitProtocol().GetTimetableExceptions(LID, data);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendSecuritylevelTimetable(ushort LID, byte tableNumber, List<SecurityTimetableLevel> skiftList)
        {
            var packet = GetControlUnitProtocol().GetSecuritylevelTimetable(LID, tableNumber, skiftList);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendExceptionSecuritylevelTimetable(ushort LID, List<byte> data)
        {
            var packet = GetControlUnitProtocol().GetExceptionSecuritylevelTimetable(LID, data);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendSpecialdayCalendar(ushort LID, List<byte> data)
        {
            var packet = GetControlUnitProtocol().GetSpecialdayCalendar(LID, data);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendDriftString(ushort LID, List<byte> data)
        {
            var packet = GetControlUnitProtocol().GetDriftString(LID, data);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendSeveralKeys(ushort LID, List<byte> data)
        {
            var packet = GetControlUnitProtocol().GetAllKeys(LID, data);
            return HandleTransmit(packet);
        }

        public CommunicationStatus SendAllTimetables(ushort LID, List<byte> data)
        {
            var packet = GetControlUnitProtocol().GetAllTimetables(LID, data);
            return HandleTransmit(packet);
        }

        #region Private methoder

        /// <summary>
        /// Any exception from getting the relay handler or from relaying the packet becomes
        /// CommunicationStatus.Error and is traced with its message, so callers see a status rather
        /// than an exception for transport failures.
        /// </summary>
        private CommunicationStatus HandleTransmit(IDataPacketTransmit sendPacket)
        {
            CommunicationStatus status;

            try
            {
                status = m_Factory.GetLocalityCommunicationHandler().RelayPacket(sendPacket);

            }
            catch (Exception ex)
            {
                status = CommunicationStatus.Error;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Unable to transmit packet, Exception: " + ex.Message);

            }

            return status;
        }

        /// <summary>
        /// Fetches the protocol again on each call rather than holding one, so a protocol change in
        /// the factory takes effect on the next send.
        /// </summary>
        private Protocol.IControlUnitProtocol GetControlUnitProtocol()
        {
            return m_Factory.GetControlUnitProtocol();
        }

        #endregion
    }
}
