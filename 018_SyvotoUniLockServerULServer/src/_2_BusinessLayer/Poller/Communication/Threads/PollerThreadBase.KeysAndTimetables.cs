/*
 * Sends keys, timetables, security-level timetables and their exceptions, the special-day
 * calendar, the drift string, and reset and output commands to one control unit. Most senders
 * follow the same steps: find the control point through PollerObjectsFinder, write a poller log or
 * a client log event, build a byte payload with Engine, and send it through
 * comHandler.GetControlUnitComHandler(). Each returns a CommunicationStatus. Key and timetable
 * payloads are split into packets kept under 251 bytes. The message-based overloads log first and
 * then call the OID-based overloads, which do the sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    /// <summary>
    /// message transmitter class
    /// </summary>
    /// <seealso cref="Syvoto.UniLock.Common.PollerCommunication.Communication.IPollerThreadDataTransmitter" />
    /// <seealso cref="System.Collections.Generic.IEnumerable{Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.ILocality}" />
    public abstract partial class PollerThreadBase : IPollerThreadBase, IPollerThreadDataTransmitter
    {
        #region Private Functions
        /// <summary>
        /// Sends the security level time table.
        /// </summary>
        /// <param name="comHandler">The COM handler.</param>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="tableOID">The table oid.</param>
        /// <returns></returns>
        private CommunicationStatus SendSecurityLevelTimeTable(ILocalityCommunicationHandler comHandler, long controlPointOid, long tableOID)
        {
            // Starts as a failure, so a zero table OID returns DataPacketSendFailed without
            // sending or logging.
            CommunicationStatus retVal = CommunicationStatus.DataPacketSendFailed;
            if (tableOID == 0)
            {
                return retVal;
            }
            LDControlPoint controlPoint;
            // The lookup result only decides whether the start log is written; the send below runs
            // even when no control point is found.
            PollerObjectsFinder.GetControlUnit(controlPointOid, out controlPoint);
            if (controlPoint != null)
            {
                string securityTimetableName;
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().GeneralObject.GetName(out securityTimetableName, tableOID);
                dbLogEntry systemLog = CreatePollerLog(PollingLogNumber.SecuritylevelTimetableTransmissionStarted, controlPoint, null, false, false);
                systemLog.SecurityLevelTimeTableName = securityTimetableName;
                LogCreator.SaveAndSendLog(systemLog);

            }
            // The table is always sent with number 1 here, while the exception path passes each
            // table's own byte value from the engine.
            retVal = SendSecuritylevelTimetableToLs10(comHandler, controlPointOid, tableOID, 1);
            return retVal;
        }
        private CommunicationStatus SendSingleSecurityLevelTimeTableException(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            Dictionary<long, byte> secTimeTableries = new Dictionary<long, byte>();
            List<byte> data;
            // The engine fills secTimeTableries with table OID to byte pairs and fills data with
            // the exception payload; when it returns false nothing is logged or sent.
            if (Engine.CreateSecurityLevelExceptionString(message.ControlPointOID, message.ObjectOID, secTimeTableries, out data))
            {
                string controlPointName = string.Empty;
                LDControlPoint controlPoint = null;
                if (PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out controlPoint))
                {
                    controlPointName = controlPoint.Name;
                }
                string securityLevelTimeTableName;
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().GeneralObject.GetName(out securityLevelTimeTableName, message.ObjectOID);
                string sLogEvent = "Sender undtagelser for sikkerhedsniveau-tidstabel '" + securityLevelTimeTableName + "' til k-punkt '" + controlPointName + "'";
                ServerToClientMessageHandler.SendLogEventString(message.ControlPointOID, sLogEvent, comHandler.OID, OID);
                dbLogEntry systemLog = CreatePollerLog(PollingLogNumber.SecuritylevelTimetableExceptionTransmissionStarted, controlPoint, null, false, false);
                systemLog.SecurityLevelTimeTableName = securityLevelTimeTableName;
                LogCreator.SaveAndSendLog(systemLog);

                // The client log event and the poller log above are already written before this
                // check, so an unknown control unit still leaves a log trail.
                if (controlPoint == null)
                {
                    return CommunicationStatus.DataPacketSendFailed;
                }
                comHandler.GetControlUnitComHandler().SendExceptionSecuritylevelTimetable(controlPoint.LID, data);
                // Only with the Ls10 license right is each referenced table also sent, with a
                // start log per table; the statuses of these sends are not checked.
                if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Ls10))
                {
                    foreach (KeyValuePair<long, byte> keyValuePair in secTimeTableries)
                    {
                        m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().GeneralObject.GetName(out securityLevelTimeTableName, keyValuePair.Key);
                        systemLog = CreatePollerLog(PollingLogNumber.SecuritylevelTimetableTransmissionStarted, controlPoint, null, false, false);
                        systemLog.SecurityLevelTimeTableName = securityLevelTimeTableName;
                        LogCreator.SaveAndSendLog(systemLog);

                        SendSecuritylevelTimetableToLs10(comHandler, message.ControlPointOID, keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }
            // Returns StatusOK unless the control unit is not found, including when no exception data was created.
            return CommunicationStatus.StatusOK;
        }

        private CommunicationStatus SendSpecialDayCalendar(ILocalityCommunicationHandler comHandler, long controlPointOid)
        {
            CommunicationStatus retVal = CommunicationStatus.DataPacketSendFailed;
            // The calendar payload is built before the lookup, so it is created even when the
            // control unit or locality is not found.
            List<byte> data = Engine.CreateSpecialDayCalendarString();
            LDControlPoint controlPoint;
            ILocality locality;
            if (PollerObjectsFinder.GetControlUnitAndLocality(controlPointOid, out controlPoint, out locality))
            {
                string controlPointName = controlPoint.Name;
                string sLogEvent = "Sender specialdags-kalender til k-punkt '" + controlPointName + "'";
                ServerToClientMessageHandler.SendLogEventString(locality.OID, sLogEvent, comHandler.OID, OID);
                retVal = comHandler.GetControlUnitComHandler().SendSpecialdayCalendar(controlPoint.LID, data);
            }
            return retVal;
        }
        private CommunicationStatus SendDriftString(ILocalityCommunicationHandler comHandler, long kPunktID)
        {
            CommunicationStatus result = CommunicationStatus.DataPacketSendFailed;
            LDControlPoint controlPoint;
            ILocalityLiveData locality;
            List<byte> packedAccessStructure;
            // Both the live-data lookup and the drift-string build must succeed; otherwise nothing
            // is sent and DataPacketSendFailed is returned.
            if (PollerObjectsFinder.GetControlUnitAndLiveData(kPunktID, out controlPoint, out locality)
                && Engine.CreateDriftString(kPunktID, out packedAccessStructure, false))
            {
                string sLogEvent = string.Format("Sender driftstreng til k-punkt '{0}'", controlPoint.Name);
                ServerToClientMessageHandler.SendLogEventString(controlPoint.OID, sLogEvent, locality.OID, OID);
                result = comHandler.GetControlUnitComHandler().SendDriftString(controlPoint.LID, packedAccessStructure);
            }
            return result;
        }

        private CommunicationStatus SendAllKeys(ILocalityCommunicationHandler comHandler, LDControlPoint kPunkt)
        {
            // Starts as StatusOK, so when no key string can be built nothing is sent and success
            // is returned.
            CommunicationStatus result = CommunicationStatus.StatusOK;
            ushort totalNumber;
            List<byte> packedKeyString;
            if (Engine.CreateSendKeysString(kPunkt, out packedKeyString, out totalNumber))
            {
                // When more keys exist than the control point has reserved, an alarm log is raised
                // and no key is sent, but the result stays StatusOK.
                if (totalNumber > kPunkt.NumberOfKeysReserved)
                {
                    CreatePollerLog(PollingLogNumber.ToManyKeysForControlUnit, kPunkt, null, true, true, AlarmTypes.GroundAlarm);
                }
                else
                {
                    int keysSent;
                    int numberOfAccessRights;
                    // Clear mode is used only for the first packet; PackAndSendKeys switches later
                    // packets to Add mode.
                    result = PackAndSendKeys(comHandler, kPunkt, packedKeyString, Syvoto.UniLock.Common.Types.DataContracts.Enums.KeyCreationMode.Clear, out keysSent, out numberOfAccessRights);
                }
            }
            return result;
        }

        /// <summary>
        /// Splits keyData into fixed-length key records and sends them in packets of at most 250
        /// bytes, each starting with one header byte. keysSent counts only keys in packets the unit
        /// accepted. Sending stops at the first status that is not StatusOK.
        /// </summary>
        private CommunicationStatus PackAndSendKeys(ILocalityCommunicationHandler comHandler, LDControlPoint controlPoint, List<byte> keyData, KeyCreationMode creationMode, out int keysSent, out int numberOfAccessRights)
        {
            keysSent = 0;
            byte keyLength = GetKeyLength(controlPoint);
            // Truncating division; trailing bytes that do not form a full record are ignored. With
            // no PIN, 50 bytes gives 10 records of 5 bytes.
            numberOfAccessRights = keyData.Count / keyLength;
            bool sendData = true;
            int sentKeyIndex = 0;
            int keyDataIndex = 0;
            CommunicationStatus result = CommunicationStatus.StatusOK;
            List<byte> data = new List<byte>();
            // The first packet carries the header for the caller's mode; later packets always get
            // the Add header.
            AddKeysHeader(controlPoint, creationMode, data);
            while (sendData && result == CommunicationStatus.StatusOK)
            {
                int packsSent = 0;
                // Fills the packet until it is full or the end of the records is reached;
                // packsSent counts the records in the current packet.
                while (sentKeyIndex + packsSent < numberOfAccessRights)
                {
                    sendData = false;
                    // Keeps each packet below 251 bytes. Without PIN: 1 header byte plus 49
                    // records of 5 bytes gives 246 bytes, and a 50th record would reach 251. With
                    // PIN: 1 + 35 × 7 = 246.
                    if (data.Count + keyLength < 251)
                    {
                        keyDataIndex = AddKey(data, keyData, keyDataIndex);
                        // Records without PIN hold 4 key bytes and 1 table-number byte; a PIN adds
                        // 2 more bytes, matching GetKeyLength.
                        keyDataIndex = AddTableNumber(data, keyData, keyDataIndex);
                        if (controlPoint.PINUnderstoettet)
                        {
                            keyDataIndex = AddPin(data, keyData, keyDataIndex);
                        }
                        packsSent++;
                    }
                    else
                    {
                        sendData = true;
                        break;
                    }

                    // Ends the packet once the index reaches the second-to-last record. With 3
                    // records the first packet holds 2 and the last record goes alone in a second
                    // packet.
                    if (sentKeyIndex + packsSent >= numberOfAccessRights - 1)
                    {
                        sendData = true;
                        break;
                    }
                }
                // With zero records the inner loop never runs, so a packet holding only the header
                // is sent and the loop then ends because 0 >= 0.
                if (sendData)
                {
                    // (data.Count - 1) / keyLength equals packsSent, so fromKey is sentKeyIndex.
                    // The first packet is labelled from 0 and later ones from sentKeyIndex + 1,
                    // e.g. "0-49" and then "50-98".
                    int fromKey = sentKeyIndex + packsSent - (data.Count - 1) / keyLength;
                    if (sentKeyIndex > 0)
                    {
                        fromKey++;
                    }
                    string sLogEvent = string.Format("Sender nøgler {0}-{1} af i alt {2} til k-punkt '{3}'", fromKey, sentKeyIndex + packsSent, numberOfAccessRights, controlPoint.Name);
                    ServerToClientMessageHandler.SendLogEventString(controlPoint.OID, sLogEvent, comHandler.OID, OID);
                    result = comHandler.GetControlUnitComHandler().SendSeveralKeys(controlPoint.LID, data);
                    if (result == CommunicationStatus.StatusOK)
                    {
                        // The index only moves on after success; a failed packet ends the outer
                        // loop, and keysSent reports the keys confirmed up to that point.
                        sentKeyIndex += packsSent;
                    }
                    keysSent = sentKeyIndex;
                    if (sentKeyIndex >= numberOfAccessRights)
                    {
                        sendData = false;
                    }
                    else
                    {
                        // The buffer is reset after every send unless all records are done,
                        // including after a failure, just before the loop exits.
                        data.Clear();
                        AddKeysHeader(controlPoint, KeyCreationMode.Add, data);
                    }
                    if (result == CommunicationStatus.CommunicationWithControlUnitFail)
                    {
                        SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"Failed sending all keys to the Controlunit '{controlPoint.Name}', but the ControlUnit is communicating. {sentKeyIndex} of {numberOfAccessRights} keys sent.");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Record length in bytes: 4 key bytes plus 1 table byte, plus 2 PIN bytes when PIN is
        /// supported.
        /// </summary>
        private static byte GetKeyLength(LDControlPoint kPunkt)
        {
            return kPunkt.PINUnderstoettet ? (byte)7 : (byte)5;
        }

        /// <summary>
        /// Writes the one header byte, chosen by mode and PIN support. Any mode other than Clear or
        /// Add writes nothing, which shifts the record count that PackAndSendKeys works out from
        /// data.Count - 1.
        /// </summary>
        private static void AddKeysHeader(LDControlPoint kPunkt, KeyCreationMode creationMode,
            List<byte> data)
        {
            if (creationMode == KeyCreationMode.Clear)
            {
                if (kPunkt.PINUnderstoettet)
                {
                    data.Add(32);
                }
                else
                {
                    data.Add(16);
                }
            }
            else if (creationMode == KeyCreationMode.Add)
            {
                if (kPunkt.PINUnderstoettet)
                {
                    data.Add(33);
                }
                else
                {
                    data.Add(17);
                }
            }

        }

        /// <summary>
        /// The three helpers below copy bytes from keyData in order and return the next read index,
        /// so they must be called in key, table number, PIN order.
        /// </summary>
        private static int AddPin(List<byte> data, List<byte> keyData, int keyDataIndex)
        {
            data.Add(keyData[keyDataIndex++]);
            data.Add(keyData[keyDataIndex++]);
            return keyDataIndex;
        }

        private static int AddTableNumber(List<byte> data, List<byte> keyData, int keyDataIndex)
        {
            data.Add(keyData[keyDataIndex++]);
            return keyDataIndex;
        }

        private static int AddKey(List<byte> data, List<byte> keyData, int keyDataIndex)
        {
            data.Add(keyData[keyDataIndex++]);
            data.Add(keyData[keyDataIndex++]);
            data.Add(keyData[keyDataIndex++]);
            data.Add(keyData[keyDataIndex++]);
            return keyDataIndex;
        }

        /// <summary>
        /// Sends the timetable exceptions, then every timetable used by the control point as
        /// numbered entries packed into packets under 251 bytes. It then clears every number from 1
        /// to 50 left unused, and finally sends the special-day calendar.
        /// </summary>
        private CommunicationStatus SendAllTimetables(ILocalityCommunicationHandler comHandler, long controlPointOid)
        {
            CommunicationStatus retVal = CommunicationStatus.StatusOK;
            List<byte> timetablePackage = new List<byte>();
            LDControlPoint controlPoint;
            ILocality locality;
            if (!PollerObjectsFinder.GetControlUnitAndLocality(controlPointOid, out controlPoint, out locality))
            {
                return CommunicationStatus.DataPacketSendFailed;
            }
            // Tracks slots 1 to 50; each number assigned to a sent timetable is removed, and the
            // rest are cleared after the main loop.
            HashSet<byte> unUsedTimetableNumbers = new HashSet<byte>();
            for (byte i = 1; i <= 50; i++)
            {
                unUsedTimetableNumbers.Add(i);
            }
            int sentTimetableFrom = 1;
            int i2 = 0;

            HashSet<long> timetablesUsedByControlPoint;
            global::Syvoto.UniLock.Server.ULServer._0_ServerController.ServerController.ServerComponents.DataRepository.GetTimetablesUsedByControlPoint(controlPointOid, out timetablesUsedByControlPoint);
            controlPoint.RefillTimetables(timetablesUsedByControlPoint);
            List<long> timetables = timetablesUsedByControlPoint.ToList();
            // Exceptions are sent before any timetable, and their status does not affect retVal.
            SendTimetableExceptions(comHandler, timetablesUsedByControlPoint, controlPointOid, true);

            // i2 advances only when a timetable has been handled (added, skipped or failed to
            // load), so one that did not fit is tried again after the packet is sent.
            while (i2 < timetablesUsedByControlPoint.Count)
            {
                bool send = false;
                long timetableOid = timetables[i2];
                var result = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Timetable.Load(out Timetable timeTable, timetableOid);
                if (result.IsOk)
                {
                    List<TimetablePeriod> timetablePeriods =
                        timeTable.TimePeriods.OrderBy(t => t.BeginDay).ThenBy(t => t.BeginTime).ToList();
                    // Each entry takes 2 bytes (number and period count) plus 6 bytes per period.
                    // With 100 bytes already packed and 4 periods: 100 + 2 + 24 = 126, which fits.
                    if (timetablePackage.Count + 2 + 6 * timetablePeriods.Count < 251)
                    {
                        // A timetable with no number for this control point is skipped but still
                        // counted as handled by i2.
                        if (FindLS10ObjectNumber(UniLockObjectType.Timetable, controlPointOid, timetableOid, out byte number))
                        {
                            unUsedTimetableNumbers.Remove(number);
                            timetablePackage.Add(number);
                            timetablePackage.Add((byte)timetablePeriods.Count);

                            foreach (TimetablePeriod period in timetablePeriods)
                            {
                                timetablePackage.Add(SpecialdayToKPunktValue(period.BeginDay));
                                // Each period is written as begin day, hour, minute, then end day,
                                // hour, minute; times go through DecToBCD and days through
                                // SpecialdayToKPunktValue.
                                timetablePackage.Add(ByteExtensions.DecToBCD((byte)period.BeginTime.Hour));
                                timetablePackage.Add(ByteExtensions.DecToBCD((byte)period.BeginTime.Minute));
                                timetablePackage.Add(SpecialdayToKPunktValue(period.EndDay));
                                timetablePackage.Add(ByteExtensions.DecToBCD((byte)period.EndTime.Hour));
                                timetablePackage.Add(ByteExtensions.DecToBCD((byte)period.EndTime.Minute));
                            }
                        }
                        i2++;
                    }
                    else
                    {
                        // The packet is full: it is sent now without advancing i2, and the same
                        // timetable is packed again into the emptied packet.
                        send = true;
                    }

                }
                else
                {
                    i2++;
                }
                // Forces the last, partly filled packet to be sent once every timetable has been
                // handled.
                if (i2 >= timetablesUsedByControlPoint.Count)
                {
                    send = true;
                }

                if (send)
                {
                    string sLogEvent = string.Format(
                        "Sender tidstabel {0}-{1} af i alt {2} til k-punkt '{3}'",
                        sentTimetableFrom, i2, timetablesUsedByControlPoint.Count, controlPoint.Name);
                    ServerToClientMessageHandler.SendLogEventString(controlPointOid, sLogEvent, comHandler.OID, OID);
                    // The next range in the client log event starts after the last timetable
                    // handled.
                    sentTimetableFrom = i2 + 1;
                    retVal = comHandler.GetControlUnitComHandler().SendAllTimetables(controlPoint.LID, timetablePackage);
                    timetablePackage.Clear();
                }

                // Any send that is not StatusOK stops the main loop.
                if (retVal != CommunicationStatus.StatusOK)
                {
                    break;
                }
            }
            // Each unused number goes out with a period count of 0. At most 50 pairs, or 100
            // bytes, are possible, so the 255 check never drops one. This send runs after a failed
            // main loop too, and its status replaces retVal.
            if (unUsedTimetableNumbers.Count > 0)
            {
                timetablePackage.Clear();
                foreach (byte unUsedTimetable in unUsedTimetableNumbers)
                {
                    if (timetablePackage.Count + 2 < 255)
                    {
                        timetablePackage.Add(unUsedTimetable);
                        timetablePackage.Add(0);
                    }
                }
                string sLogEvent = string.Format(
                    "Sender tidstabel {0}-50 af i alt 50 til k-punkt '{1}'",
                    sentTimetableFrom, controlPoint.Name);
                ServerToClientMessageHandler.SendLogEventString(controlPointOid, sLogEvent, comHandler.OID, OID);
                retVal = comHandler.GetControlUnitComHandler().SendAllTimetables(controlPoint.LID, timetablePackage);
            }
            // The calendar always follows the timetables; its status is not part of the return
            // value.
            SendSpecialDayCalendar(comHandler, controlPointOid);
            return retVal;
        }

        /// <summary>
        /// Logs and sends an output command for the port given in message.SecondOID. The log number
        /// is chosen by message type: impulse, deactivate, or otherwise permission.
        /// </summary>
        private CommunicationStatus SendToggleOutputCommand(ILocalityCommunicationHandler comHandler, dbPollerMessage message, dbSessionInfo sessionInfo)
        {
            CommunicationStatus retVal = CommunicationStatus.DataPacketSendFailed;
            PLControlPoint controlPoint;
            if (PollerObjectsFinder.GetPLControlUnit(message.ControlPointOID, out controlPoint))
            {
                string outputName = null;
                long outputNumber = message.SecondOID;
                // Output numbers are 1-based: 1 maps to OutputPorts[0]. Zero, negative or too
                // large values leave outputName null but are still logged and sent.
                if (outputNumber > 0 && outputNumber <= controlPoint.OutputPorts.Count)
                {
                    outputName =
                        controlPoint.OutputPorts[(int)outputNumber - 1].ToString(
                            message.Type == PollerMessageType.CreateExternalImpuls ? IOPortStatus.Impulse : IOPortStatus.On);
                }

                dbLogEntry log = LogCreator.CreatePollerLog(
                    message.Type == PollerMessageType.CreateExternalImpuls ? PollingLogNumber.ExternalImpulsIssued
                    : message.Type == PollerMessageType.DeactivateOutput ? PollingLogNumber.OperatorActionDeactivateOutput : PollingLogNumber.ExternalPermissionIssued,
                    null, null, true, false);
                log.ControlPointOid = message.ControlPointOID;
                log.ControlPointName = message.ObjectName;
                log.OutputNumber = (uint)outputNumber;
                log.OutputName = outputName;

                log.Session = sessionInfo;
                log.ControlPointLid = controlPoint.IdNumber;
                LDControlPoint cpoint;
                if (PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out cpoint))
                {
                    log.AddControlPoint(cpoint);
                }
                LogCreator.SaveAndSendLog(log);
                // Passes the PL control point's IdNumber and the output number to the overload
                // that sends the command.
                retVal = SendToggleOutputCommand(comHandler, controlPoint.IdNumber, (uint)outputNumber);
            }
            return retVal;
        }

        /// <summary>
        /// Sends a reset only when both the control unit and its live locality data are found;
        /// otherwise returns DataPacketSendFailed.
        /// </summary>
        private CommunicationStatus SendResetCommand(ILocalityCommunicationHandler comHandler,
            dbPollerMessage message)
        {
            CommunicationStatus retVal = CommunicationStatus.DataPacketSendFailed;
            LDControlPoint controlPoint;
            ILocalityLiveData locality;
            if (PollerObjectsFinder.GetControlUnitAndLiveData(message.ControlPointOID, out controlPoint, out locality))
            {
                retVal = SendResetCommand(comHandler, controlPoint.LID);
            }
            return retVal;
        }

        /// <summary>
        /// Message overload: logs the start when the control unit is found, then sends the calendar
        /// whether or not it was found.
        /// </summary>
        private CommunicationStatus SendSpecialDayCalendar(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            LDControlPoint controlPoint;
            if (PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out controlPoint))
            {
                CreatePollerLog(PollingLogNumber.SpecialDaySendingStarted, controlPoint, null, false, true);
            }
            return SendSpecialDayCalendar(comHandler, message.ControlPointOID);
        }

        /// <summary>
        /// Message overload: logs the start when the control unit is found, then runs the full
        /// timetable transfer, which checks the lookup again.
        /// </summary>
        private CommunicationStatus SendAllTimetables(ILocalityCommunicationHandler comHandler, dbPollerMessage message)
        {
            LDControlPoint controlPoint;
            if (PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out controlPoint))
            {
                CreatePollerLog(PollingLogNumber.AllTimeTablesTransmissionStarted, controlPoint, null, false, true);
            }
            return SendAllTimetables(comHandler, message.ControlPointOID);
        }

        /// <summary>
        /// The table number to empty comes from message.SecondOID and the name for the log from
        /// message.ObjectName; nothing is sent when the control unit is unknown.
        /// </summary>
        private CommunicationStatus SendEmptyTimetable(ILocalityCommunicationHandler comHandler,
            dbPollerMessage message)
        {
            CommunicationStatus returnValues = CommunicationStatus.DataPacketSendFailed;
            LDControlPoint controlPoint;
            if (PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out controlPoint))
            {
                dbLogEntry systemLog =
                    CreatePollerLog(PollingLogNumber.SendingEmptyTimetableStarted, controlPoint, null, false, false);
                systemLog.DeleteTimeTableName = message.ObjectName;
                LogCreator.SaveAndSendLog(systemLog);
                returnValues = SendEmptyTimetable(comHandler, controlPoint, (uint)message.SecondOID);
            }
            return returnValues;
        }

        /// <summary>
        /// Logs a delete or a single-send start, depending on message type, when both the timetable
        /// and the control unit are found, then sends one timetable whatever the result of those
        /// lookups.
        /// </summary>
        private CommunicationStatus SendSingleTimetable(ILocalityCommunicationHandler comHandler,
            dbPollerMessage message)
        {
            Timetable timetable;
            LDControlPoint controlPoint;
            if (m_PollerFactory.GetPollerObjectsFinder().GetTimeTable(message.ObjectOID, out timetable)
                && PollerObjectsFinder.GetControlUnit(message.ControlPointOID, out controlPoint))
            {
                dbLogEntry systemLog;
                if (message.Type == PollerMessageType.DeleteTimeTable)
                {
                    systemLog = CreatePollerLog(PollingLogNumber.DeletingTimetableStarted, controlPoint, null, false, false);
                    systemLog.DeleteTimeTableName = timetable.ObjectName;
                }
                else
                {
                    systemLog = CreatePollerLog(PollingLogNumber.SingleTimeTableTransmissionStarted, controlPoint, null, false, false);
                }
                systemLog.TimeTableName = timetable.ObjectName;
                LogCreator.SaveAndSendLog(systemLog);
            }
            // Numbers outside 1 to 50 are replaced by the number looked up for this control point.
            // If the lookup fails, the original value goes through the byte cast below.
            if (message.SecondOID == 0 || message.SecondOID > 50)
            {
                if (FindLS10ObjectNumber(UniLockObjectType.Timetable, message.ControlPointOID, message.ObjectOID, out byte tableNumber))
                {
                    message.SecondOID = tableNumber;
                }
            }
            return SendSingleTimetable(comHandler, message.ControlPointOID, message.ObjectOID, (byte)message.SecondOID);
        }
        #endregion
    }
}
