/*
 * Turns queued poller messages into commands sent to control units through a locality
 * communication handler. The commands cover key add and remove, door unlock, alarm arm and unarm,
 * output toggle, reset, timetables, timetable exceptions and security-level timetables. Most
 * senders look up the live control point and locality through PollerObjectsFinder, post a log
 * event to clients and/or save an activity log entry, then call the control unit communication
 * handler and return its CommunicationStatus. Two queue methods drain per-locality lists of
 * control units flagged for extra messages or extra polling, and hand each unit that is found to
 * the matching sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.Caching;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.SharedLibrary.TypeExtensions;
using static Syvoto.SharedLibrary.TypeExtensions.ByteExtensions;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public abstract partial class PollerThreadBase : IPollerThreadBase, IEnumerable<ILocality>, IPollerThreadDataTransmitter, IComHandlerFinder, IThreadState
    {

        #region private methods

        /// <summary>
        /// Handles the remove and add person messages.
        /// </summary>
        /// <param name="localityOID">The locality oid.</param>
        /// <param name="controlPoint">The control point.</param>
        private void HandleRemoveAndAddPersonMessages(long localityOID, LDControlPoint controlPoint)
        {
            //Current we only send add and remove messages to ls30 that are online at the moment. The remaining receive all permissions on their next communication with the poller
            if (!controlPoint.IsOnline())
                return;

            // Collects distinct key codes across both message lists, so a code that is both
            // removed and added counts once in the log; e.g. remove codes {5,7} and add codes
            // {7,9} give a count of 3.
            var allTags = new HashSet<long>();

            //Get remove and add key messages
            var removeMessages = PollerMessageHandler.GetDeleteKeyMessages(localityOID, controlPoint.OID).ToList();
            // Both lists are copied with ToList, so removing the messages from the handler below
            // does not change what is iterated and sent here.
            var addMessages = PollerMessageHandler.GetCreateKeyMessages(localityOID, controlPoint.OID).ToList();

            //Clear all remove and add key messages. These are re-added after the sending
            PollerMessageHandler.RemoveMessageRange(removeMessages);
            // Taking the messages out of the handler before sending keeps them from being picked
            // up again while this send runs; any message that does not get through is added back
            // below.
            PollerMessageHandler.RemoveMessageRange(addMessages);

            if (removeMessages.Any() || addMessages.Any())
            {

                foreach (var message in removeMessages)
                {
                    allTags.Add(message.KeyCode);
                }

                foreach (var message in addMessages)
                {
                    allTags.Add(message.KeyCode);
                }

                // One log entry is written for the whole batch before anything is sent, so it
                // records the attempt and not the outcome.
                var log = CreatePollerLog(PollingLogNumber.SendKeyUserChip,
                    controlPoint, null);
                log.SetNumberValue(ElementNumberValues.CreateAndDeleteKeys,
                    allTags.Count);
                LogCreator.SaveAndSendLog(log);


                // Starts as OxOK so that when there are no remove messages the add step below
                // still runs.
                var commStatus = CommunicationStatus.OxOK;

                //Send remove person messages
                for (int i = removeMessages.Count - 1; i >= 0; i--)
                {
                    // Remove messages are sent from the last index down to the first. With three
                    // messages, index 2 is sent first, then 1, then 0.
                    var message = removeMessages[i];
                    commStatus = SendPollerMessage(message.LocalityOID, message);
                    if (commStatus != CommunicationStatus.OxOK)
                    {
                        //Re-add messages to send at next polling session
                        for (;i >= 0;i--)
                        {
                            // On failure, the message that failed and every lower index not yet
                            // sent are queued again. A failure at index 1 re-adds indexes 1 and 0,
                            // while index 2, already sent, is not re-added.
                            message = removeMessages[i];
                            PollerMessageHandler.AddSingleLocalityMessage(message);
                        }

                        // Add messages are queued again as well, because keys are only written
                        // after every remove has succeeded.
                        foreach (var addMessage in addMessages)
                        {
                            PollerMessageHandler.AddSingleLocalityMessage(addMessage);
                        }

                        break;
                    }
                }

                // Adds are sent only if every remove went through, or if there were no removes at
                // all.
                if (commStatus == CommunicationStatus.OxOK && addMessages.Count > 0)
                {
                    //Send add person messages
                    var accessrights = new List<byte>();
                    // Fills accessrights with the key data for the add messages; PackAndSendKeys
                    // then reports how many persons it wrote and how many it meant to write.
                    Engine.CreateSendKeysFromAccessRights(controlPoint, addMessages, accessrights);
                    var comHandler = GetCommunicationHandler(controlPoint.LocalityOID);
                    PackAndSendKeys(comHandler as ILocalityCommunicationHandler, controlPoint,
                        accessrights, KeyCreationMode.SingleKey,
                        out int numPersonsWritten, out int numPersonsToWrite);

                  
                    //Set remaining person messages
                    if (numPersonsWritten < numPersonsToWrite)
                    {
                        // Runs only when the write stopped early. Messages from index
                        // numPersonsWritten onward are then queued again for the next session.
                        var keyLength = GetKeyLength(controlPoint);
                        // Integer division. For example, a key length of 10 gives 251/10 = 25
                        // messages.
                        var numberOfMessagesInSecond = 251/keyLength;

                        //Add new poller messages for the written persons
                        for (int i = 0; i < numberOfMessagesInSecond && (numPersonsWritten + i) < addMessages.Count; i++)
                        {
                            // Copies the message and changes its type. With 4 persons written, 30
                            // add messages and 25 per batch, copies are made for indexes 4 through
                            // 28.
                            var message = new dbPollerMessage(addMessages[numPersonsWritten+i])
                            {
                                Type = PollerMessageType.PermissionRecalcAndWrite
                            };
                            PollerMessageHandler.AddSingleLocalityMessage(message);
                        }

                        // Queues each unwritten original message unchanged, from index
                        // numPersonsWritten to the end, in addition to the copies made above.
                        for (; numPersonsWritten < addMessages.Count; numPersonsWritten++)
                        {
                            var message = addMessages[numPersonsWritten];
                            PollerMessageHandler.AddSingleLocalityMessage(message);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Check if lokalitetLiveData has extra messages to send.
        /// </summary>
        /// <param name="liveData"></param>
        protected void CheckExtraMessageQueue(ILocalityLiveData liveData)
        {
            // Set from the send status of the online control units handled in the loop. When true,
            // the thread sleeps once after all of them are processed.
            bool sleepNecessary = false;
            List<long> controlUnitIds;

            //Get list of messages
            lock(liveData)
            {
                // Reading and clearing happen under one lock on liveData, so other code that locks
                // the same object cannot add an entry between the read and the clear. The unit ids
                // are handled outside the lock.
                controlUnitIds = liveData.GetExtraMessageControlUnitsList();
                liveData.ClearExtraMessageKPunkts();
            }


            // The list has already been cleared, so units that cannot be found, or that are
            // offline, are dropped and not kept for later.
            foreach (var controlUnitId in controlUnitIds)
            {
                if (PollerObjectsFinder.GetControlUnit(controlUnitId, out LDControlPoint kpunkt))
                {
                    //Send extra messages if k-punkt is online
                    if (kpunkt.IsOnline())
                    {
                        // Passes true as the third argument. Any status other than
                        // CommunicationStatus.OK requests the sleep below.
                        sleepNecessary = CheckAndSendMessages(kpunkt.LocalityOID, kpunkt, true) != CommunicationStatus.OK;
                    }
                }
            }

            if (sleepNecessary)
            {
                // The sleep length comes from the control unit value preparation time in
                // m_SleepTimes.
                SleepThread(m_SleepTimes.GetControlUnitValuePreparationTime());
            }
        }


        /// <summary>
        /// Check if lokalitet has extra poll of control points.
        /// </summary>
        /// <param name="comHandler"></param>
        protected void CheckExtraPollQueue(ILocalityCommunicationHandler comHandler)
        {
            // The list is taken and then cleared before any unit is handled, so the ids are
            // consumed even if a lookup below fails.
            var extraKPs = comHandler.LiveData.GetExtraPollingControlUnitsList();
            comHandler.LiveData.ClearExtraPollingKPunkts();

            if (extraKPs.Count > 0)
            {
                foreach (var controlUnitID in extraKPs)
                {
                    // Ids that no longer resolve to a control unit are skipped without any
                    // message.
                    if (PollerObjectsFinder.GetControlUnit(controlUnitID, out LDControlPoint kpunkt))
                    {
                        CheckExtraControlPoint(comHandler, kpunkt);
                    }
                }
            }
        }


        /// <summary>
        /// Unarms alarm if LDControlpoint is armed.
        /// </summary>
        /// <param name="kpunkt"></param>
        private void UnarmAlarmIfArmed(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt)
        {
            // Control points without a DAS have nothing to unarm.
            if (kpunkt.DasKind == DASType.NoDAS)
            {
                return;
            }

            //Check if any arm alarms should be sent
            m_PollerFactory.GetPollerObjectsFinder().GetPLControlUnit(kpunkt.OID, out var plControlPoint);
            // Reads the arm state from the poller-side control unit object, not from the live-data
            // control point, then unarms through the overload that takes a control point OID.
            if (plControlPoint.DASStatus.IsArmed)
            {
                SendUnarmAlarm(comHandler, kpunkt.OID);
            }
        }


        /// <summary>
        /// Passes the command straight to the control unit handler, with no lookup or logging.
        /// </summary>
        private CommunicationStatus SendResetCommand(ILocalityCommunicationHandler comHandler, ushort lid)
        {
            return comHandler.GetControlUnitComHandler().SendResetCommand(lid);
        }


        private CommunicationStatus SendToggleOutputCommand(ILocalityCommunicationHandler comHandler, ushort lid, uint outputNumber)
        {
            // The client log event is sent only if the LID resolves to a control point and
            // locality; the toggle command below is sent either way.
            if (PollerObjectsFinder.GetControlUnitAndLocalityFromLID(lid, out var kpunkt, out var locality))
            {
                Engine.PollerObjects.LoadPollerObject(kpunkt.OID, out PLPollerObject pollerControlPoint);
                var portName = string.Empty;
                // outputNumber is treated as 1-based. Output 2 on a control point with three ports
                // reads OutputPorts[1]. Numbers above the port count leave portName empty.
                if (pollerControlPoint != null && outputNumber <= ((PLControlPoint)pollerControlPoint).OutputPorts.Count)
                {
                    portName = ((PLControlPoint)pollerControlPoint).OutputPorts[(int) outputNumber - 1].ToString();
                }
                // Without a port name the text holds only the output number; otherwise it is
                // formatted as number followed by the port name in parentheses.
                ServerToClientMessageHandler.SendLogEventString(kpunkt.OID,
                    "Aktiverer/deaktiverer udgang " + string.Format(string.IsNullOrEmpty(portName) ? 
                                                            "{0}" :
                                                            "{0} ({1})", outputNumber, portName) + " på k-punkt '" + kpunkt.Name + "'", OID);
            }

            return comHandler.GetControlUnitComHandler().SendToggleOutput(lid, outputNumber);
        }


        /// <summary>
        /// Unlock door at control unit.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private CommunicationStatus SendUnlockDoor(ILocalityCommunicationHandler comHandler, dbPollerMessage message, dbSessionInfo sessionInfo)
        {
            // ok is false when the control point or its live data is not found. Then the log gets
            // LID 0, no command is sent, and OK is returned.
            var ok = PollerObjectsFinder.GetControlUnitAndLiveData(message.ControlPointOID, out LDControlPoint kpunkt,
                out var lokalitetLiveData);
            // Control point OID and name come from ObjectOID and ObjectName on the message, while
            // the lookup above uses ControlPointOID.
            var log = new dbLogEntry(PollingLogNumber.OpenDoors, sessionInfo)
            {
                ControlPointOid = message.ObjectOID,
                ControlPointName = message.ObjectName,
                ControlPointLid = (uint)(!ok ? 0 : kpunkt.LID)
            };
            var resultOK = CommunicationStatus.OK;
            if (ok)
            {
                // Any armed alarm on the control point is unarmed before the unlock command is
                // sent.
                UnarmAlarmIfArmed(comHandler, kpunkt);
                ServerToClientMessageHandler.SendLogEventString(kpunkt.OID,
                                                    "Oplåser dør '" + kpunkt.Name + "'",
                                                     lokalitetLiveData.OID, OID);
                resultOK = comHandler.GetControlUnitComHandler().SendUnlockDoor(kpunkt);
                log.AddControlPoint(kpunkt);
                log.AddGateway(lokalitetLiveData.Locality);
            }

            // The activity log entry is added whether or not the control point was found.
            m_ActivityLogFactory.GetActivityLogHandler().AddLog(log);
            return resultOK;
        }


        /// <summary>
        /// Set arm time for DAS.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private CommunicationStatus SendArmAlarm(ILocalityCommunicationHandler comHandler, dbPollerMessage message,
                                                 dbSessionInfo sessionInfo, PollingLogNumber logNumber)
        {
            var log = new dbLogEntry(logNumber, sessionInfo)
            {
                LocalityOid = message.LocalityOID
            };
            // Both bytes stay 0 unless the message type carries a time.
            byte hourBCD = 0;
            byte minBCD = 0;
            if (message.Type == PollerMessageType.SendDASCommandWithTime)
            {
                // SecondOID is split by 60, so 470 gives 7 for the hour byte and 50 for the minute
                // byte before DecToBCD converts them.
                hourBCD = (byte) (message.SecondOID/60);
                // ORing with 0x80 sets the top bit of the hour byte after conversion.
                hourBCD = (byte) (hourBCD.DecToBCD() | 0x80);
                minBCD = (byte) (message.SecondOID%60);
                minBCD = minBCD.DecToBCD();
                // The log keeps the undivided SecondOID value.
                log.ArmTime = (uint) message.SecondOID;
            }

            // If the control point is not found, nothing is sent and OxOK is returned after the
            // log is saved.
            var commStatus = CommunicationStatus.OxOK;
            if (PollerObjectsFinder.GetControlUnitAndLiveData(message.ControlPointOID, out LDControlPoint kpunkt,
                out var lokalitetLiveData))
            {
                log.AddGateway(lokalitetLiveData.Locality);
                log.AddControlPoint(kpunkt);
                // With no DAS, the log is saved and OxOK returned without sending a command.
                if (kpunkt.DasKind == DASType.NoDAS)
                {
                    LogCreator.SaveAndSendLog(log);
                    return commStatus;
                }

                // A DAS number above 0 makes the command address LID 0; otherwise it addresses the
                // control point's own LID. The unarm overload below applies the same rule.
                var dasNumber = GetDASNumber(kpunkt, lokalitetLiveData.Locality);
                var controlPointLID = (ushort) (dasNumber > 0 ? 0 : kpunkt.LID);
                commStatus = comHandler.GetControlUnitComHandler().SendArmAlarm(controlPointLID, dasNumber, hourBCD, minBCD);

                // The affected object is recorded after the send. Which object is recorded depends
                // on the DAS kind: the control unit alarm itself, or the DAS group found through
                // the control point's DASGruppeOID.
                if (kpunkt.DasKind == DASType.CUAlarm)
                {
                    log.AddAffectedObject(message.ObjectOID, kpunkt.Guid, message.ObjectName, UniLockObjectType.ControlUnitAlarm);
                }

                if (kpunkt.DasKind == DASType.DASGroupAlarm)
                {
                    if (m_PollerFactory.GetPollerObjectsFinder().GetDASGroup(kpunkt.DASGruppeOID,
                        out var dasGroup))
                    {
                        log.AddAffectedObject(message.ObjectOID, dasGroup.Guid, message.ObjectName, UniLockObjectType.AlarmGroups);
                    }
                }
            }

            LogCreator.SaveAndSendLog(log);
            return commStatus;
        }


        /// <summary>
        /// Unarm DAS from message.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private CommunicationStatus SendUnarmAlarm(ILocalityCommunicationHandler comHandler, dbPollerMessage message, dbSessionInfo sessionInfo)
        {
            // Builds and stores the activity log, then hands the actual unarm to the overload that
            // takes a control point OID, which repeats the lookup.
            var log = new dbLogEntry(PollingLogNumber.UnarmCommand, sessionInfo)
            {
                LocalityOid = message.LocalityOID
            };
            if (PollerObjectsFinder.GetControlUnitAndLocality(message.ControlPointOID, out LDControlPoint kpunkt, out ILocality lokalitet))
            {
                log.AddGateway(lokalitet);
                log.AddControlPoint(kpunkt);
                if (kpunkt.DasKind == DASType.CUAlarm)
                {
                    log.AddAffectedObject(message.ObjectOID, kpunkt.Guid, message.ObjectName, UniLockObjectType.ControlUnitAlarm);
                }

                if (kpunkt.DasKind == DASType.DASGroupAlarm)
                {
                    // The DAS group is looked up by the message's ObjectOID, not by the control
                    // point's group OID.
                    if (PollerObjectsFinder.GetDASGroup(message.ObjectOID,
                        out var dasGroup))
                    {
                        log.AddAffectedObject(message.ObjectOID, dasGroup.Guid, message.ObjectName, UniLockObjectType.AlarmGroups);
                    }
                }
            }


            m_ActivityLogFactory.GetActivityLogHandler().AddLog(log);
            // The status returned is that of the unarm command; the activity log has already been
            // added before it is sent.
            return SendUnarmAlarm(comHandler, message.ControlPointOID);
        }


        /// <summary>
        /// Unarm alarm at control unit.
        /// </summary>
        /// <param name="kPunktOID"></param>
        /// <param name="comHandler"></param>
        /// <returns></returns>
        private CommunicationStatus SendUnarmAlarm(ILocalityCommunicationHandler comHandler, long kPunktOID)
        {
            // Returned unchanged when the control point is not found or has no DAS.
            var ok = CommunicationStatus.OxOK;

            if (PollerObjectsFinder.GetControlUnitAndLocality(kPunktOID, out LDControlPoint kpunkt, out ILocality locality))
            {
                if (kpunkt.DasKind == DASType.NoDAS)
                {
                    return ok;
                }

                // The DAS number decides whether the command addresses LID 0 or the control
                // point's own LID, in the same way as in SendArmAlarm.
                var dasNumber = GetDASNumber(kpunkt, locality);
                var controlPointLID = (ushort)(dasNumber > 0 ? 0 : kpunkt.LID);
                ok = comHandler.GetControlUnitComHandler().SendUnarmAlarm(controlPointLID,
                                                                                 dasNumber);
            }

            return ok;
        }


        /// <summary>
        /// Send single timetable to k-punkt.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="controlPointOid"></param>
        /// <param name="timeTableOid"></param>
        /// <param name="tableNumber"></param>
        /// <returns></returns>
        private CommunicationStatus SendSingleTimetable(ILocalityCommunicationHandler comHandler, long controlPointOid,
                                                        long timeTableOid, byte tableNumber)
        {
            // OK is returned unchanged when the timetable, its periods, or the control point
            // cannot be found.
            var commStatus = CommunicationStatus.OK;
            // The periods are loaded by the timetable's own OID after the timetable lookup
            // succeeds.
            if (m_PollerFactory.GetPollerObjectsFinder().GetTimeTable(timeTableOid, out Timetable timeTable) &&
                Engine.GetTimetablePeriods(timeTable.OID, out var timetablePeriods))
            {
                // Nothing is sent unless the control point and locality are found.
                if (!PollerObjectsFinder.GetControlUnitAndLocality(controlPointOid, out LDControlPoint kpunkt, out ILocality locality))
                {
                    return commStatus;
                }
                // The client log event is posted before the timetable is sent, so it appears even
                // if the send fails.
                ServerToClientMessageHandler.SendLogEventString(controlPointOid,
                                                             "Sender tidstabel '" + timeTable.ObjectName + "' til kpunkt '" + kpunkt.Name + "'",
                                                 locality.OID, OID);
                commStatus = comHandler.GetControlUnitComHandler().SendSingleTimetable(kpunkt.LID, tableNumber,
                    timetablePeriods);
            }
            return commStatus;
        }


        /// <summary>
        /// Send single timetable exception.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="controlPointOid"></param>
        /// <param name="timeTableOid"></param>
        /// <returns></returns>
        private CommunicationStatus SendSingleTimeTableException(ILocalityCommunicationHandler comHandler, long controlPointOid, long timeTableOid)
        {
            // OK is returned when the timetable is not found.
            var commStatus = CommunicationStatus.OK;
            if (m_PollerFactory.GetPollerObjectsFinder().GetTimeTable(timeTableOid, out Timetable timeTable))
            {
                // A set holding this one table, sent with sendEmpty false, so no other table
                // object numbers are cleared on the control point.
                var tableOids = new HashSet<long> {timeTable.OID};
                commStatus = SendTimetableExceptions(comHandler, tableOids, controlPointOid, false);
                if (PollerObjectsFinder.GetControlUnitAndLocality(controlPointOid, out LDControlPoint kpunkt, out ILocality locality))
                {
                    // The log event is sent after the send and does not depend on its status.
                    ServerToClientMessageHandler.SendLogEventString(controlPointOid,
                                                                    "Sender tidstabel undtagelse'" + timeTable.ObjectName + "' til kpunkt '" + kpunkt.Name + "'",
                                                                    locality.OID, OID);
                }

            }
            return commStatus;
        }


        /// <summary>
        /// Send empty timetble to lock units.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="kpunkt"></param>
        /// <param name="tableNumber"></param>
        /// <returns></returns>
        private CommunicationStatus SendEmptyTimetable(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt, uint tableNumber)
        {
            var commStatus = CommunicationStatus.OK;
            // Table numbers above 50 are skipped and OK is returned without sending.
            if (tableNumber <= 50)
            {
                commStatus = comHandler.GetControlUnitComHandler().SendEmptyTimeTable(kpunkt.LID, (byte)tableNumber);
            }

            return commStatus;
        }


        /// <summary>
        /// Send timetable exceptions.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="tableOids"></param>
        /// <param name="controlPointOid"></param>
        /// <param name="sendEmpty"></param>
        private CommunicationStatus SendTimetableExceptions(ILocalityCommunicationHandler comHandler, HashSet<long> tableOids, long controlPointOid, bool sendEmpty)
        {
            // Returns OxOK without sending when the control point is not found; kpunkt is used
            // later for its LID.
            var kpunktName = string.Empty;
            LDControlPoint kpunkt;
            if (PollerObjectsFinder.GetControlUnitAndLocality(controlPointOid, out kpunkt, out var lokalitet))
            {
                kpunktName = kpunkt.Name;
            }
            else
            {
                return CommunicationStatus.OxOK;
            }
            var commStatus = CommunicationStatus.OxOK;

            //Find all timetables and timetable exceptions to send
            var timeTablesWithExceptions = new HashSet<byte>();
            // Starts with table object numbers 1 through 50. Each table found in the loop is
            // removed, and the numbers left over are cleared later when sendEmpty is true.
            for (byte tableNumberPos = 1; tableNumberPos <= 50; ++tableNumberPos)
            {
                timeTablesWithExceptions.Add(tableNumberPos);
            }


            // Buffer of bytes sent in one call. It is flushed and cleared each time bNewSend is
            // set, and kept below 251 bytes.
            var exceptions = new List<byte>();

            // First table position, counting from 1, for the range shown in the next progress log.
            // It is moved past the last table sent after each flush.
            var startLogNumber = 1;
            int tablePos = 0;
            var timeTableOids = tableOids.ToList();
            // tablePos only advances when a table is added to the buffer or has no object number.
            // If a table does not fit, the buffer is flushed and the same table is tried again on
            // the next pass.
            while (tablePos < tableOids.Count)
            {
                var bNewSend = false;
                var tableOID = timeTableOids[tablePos];

                //Find lock unit object number for current k-punkt
                if (FindLS10ObjectNumber(UniLockObjectType.TimeTable, controlPointOid, tableOID, out var lockUnitObjectNumber))
                {
                    GetExceptionPeriods(out List<PackedExceptionPeriod> exceptionPeriods, out byte tableNumber, tableOID);
                    // This object number was handled here, so it is not cleared by the
                    // empty-exception step at the end.
                    timeTablesWithExceptions.Remove(lockUnitObjectNumber);
                    if (exceptionPeriods.Count > 0)
                    {
                        // Each table needs 3 header bytes plus 7 bytes per period. Two periods
                        // need 17 bytes, so with 240 bytes already buffered, 240 + 17 is not below
                        // 251 and the buffer is flushed first.
                        if ((exceptions.Count + 3 + 7 * exceptionPeriods.Count) < 251)
                        {
                            // Entry layout: object number, period count, table number converted
                            // with DecToBCD, then 7 bytes for each period.
                            exceptions.Add(lockUnitObjectNumber);
                            exceptions.Add((byte)exceptionPeriods.Count);
                            exceptions.Add(tableNumber.DecToBCD());

                            foreach (var exceptionPeriod in exceptionPeriods)
                            {
                                exceptions.Add(exceptionPeriod.B3);
                                exceptions.Add(exceptionPeriod.B2);
                                exceptions.Add(exceptionPeriod.B1);
                                exceptions.Add(exceptionPeriod.S3);
                                exceptions.Add(exceptionPeriod.S2);
                                exceptions.Add(exceptionPeriod.S1);
                                exceptions.Add(GetExceptionFunction(exceptionPeriod.Funktion, controlPointOid));
                            }
                            tablePos += 1;
                        }
                        else
                        {
                            bNewSend = true;
                        }
                    }
                    else if ((exceptions.Count + 2) < 251)
                    {
                        // A table without periods takes 2 bytes: its object number and a period
                        // count of 0.
                        exceptions.Add(lockUnitObjectNumber);
                        exceptions.Add(0);
                        tablePos += 1;
                    }
                    else
                    {
                        bNewSend = true;
                    }

                    // Also forces a flush when tablePos reaches the second-to-last table or
                    // beyond. For 3 tables, the flush happens once tablePos is 2.
                    if ((tablePos + 1) >= tableOids.Count)
                    {
                        //Next table will be the last. Send the rest of the exceptions
                        bNewSend = true;
                    }

                    if (bNewSend)
                    {
                        // The range runs from startLogNumber to tablePos out of the total number
                        // of tables, e.g. 1-2 of 3.
                        var strLog = $"Sender tidstabel undtagelse {startLogNumber}-{tablePos} af i alt {tableOids.Count} til k-punkt '{kpunktName}'";
                        ServerToClientMessageHandler.SendLogEventString(controlPointOid, strLog, comHandler.OID, OID);

                        startLogNumber = tablePos+1;
                        // kpunkt was found above, since the method returns early otherwise.
                        commStatus = comHandler.GetControlUnitComHandler().SendTimetableExceptions(kpunkt.LID, exceptions); ;
                        // Cleared after each send so the next batch starts empty.
                        exceptions.Clear();
                    }
                }
                else
                {
                    // Tables with no object number on this control point are skipped without
                    // adding bytes.
                    ++tablePos;
                }

                //0x00 = OK
                if (commStatus != CommunicationStatus.OxOK)
                {
                    break;
                }
            }

            // With sendEmpty, every object number from 1 to 50 not covered above is sent with a
            // period count of 0. Fifty entries take 100 bytes, so after the clear they all fit
            // under the 251 bound.
            if (sendEmpty && timeTablesWithExceptions.Count > 0)
            {
                exceptions.Clear();

                foreach (var timetableObjectNumber in timeTablesWithExceptions)
                {
                    // tablePos keeps counting here only so the progress log shows a range that
                    // includes the cleared numbers.
                    if (exceptions.Count + 2 < 251)
                    {
                        exceptions.Add(timetableObjectNumber);
                        exceptions.Add(0);
                        ++tablePos;
                    }
                }

                var strLog = $"Sender tidstabel undtagelse {startLogNumber}-{tablePos} af i alt {tableOids.Count} til lokalitet '{kpunktName}'";
                ServerToClientMessageHandler.SendLogEventString(controlPointOid, strLog, comHandler.OID, OID);

                // This send replaces commStatus, so the value returned is the status of this last
                // batch.
                commStatus = comHandler.GetControlUnitComHandler().SendTimetableExceptions(kpunkt.LID,
                                                                                exceptions);
            }

            return commStatus;
        }

        /// <summary>
        /// Send securitylevel timetable to LS10.
        /// </summary>
        /// <param name="comHandler"></param>
        /// <param name="kpunktOID"></param>
        /// <param name="tableOID"></param>
        /// <param name="tableNumber"></param>
        /// <returns></returns>
        private CommunicationStatus SendSecuritylevelTimetableToLs10(ILocalityCommunicationHandler comHandler, long kpunktOID, long tableOID, byte tableNumber)
        {
            // OK is returned unchanged when the security-level timetable fails to load, or when
            // the control point is not found.
            var commStatus = CommunicationStatus.OK;
            var kpunktName = string.Empty;
            // The timetable is loaded from the database layer, not from poller objects. Its
            // SecurityLevels are what is sent.
            if (m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().SecurityLevelTimetable.Load(out SecurityTimetable timeTable, tableOID).IsOk)
            {
                if (PollerObjectsFinder.GetControlUnit(kpunktOID, out var ls10ControlPoint))
                {
                    kpunktName = ls10ControlPoint.Name;
                }
                // The table name comes from the general object lookup by tableOID and is used only
                // in the log text.
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().GeneralObject.GetName(out var tableName, tableOID);
                var strlog = "Sender sikkerhedsniveau-tidstabel '" + tableName + "' til k-punkt '" + kpunktName + "'";
                // The log event is posted before the control point check, so it can appear with an
                // empty control point name even though nothing is sent.
                ServerToClientMessageHandler.SendLogEventString(kpunktOID, strlog, comHandler.OID, OID);
                // When the lookup failed, kpunktName stays empty and nothing is sent.
                if (ls10ControlPoint != null)
                {
                    commStatus = comHandler.GetControlUnitComHandler().SendSecuritylevelTimetable(ls10ControlPoint.LID, tableNumber,
                        timeTable.SecurityLevels);
                }
            }

            return commStatus;
        }
        #endregion private methods

    }
}
