/*
 * Builds export task objects from persons and polling log entries. Person tasks pick which person
 * snapshot to export from the mode. Create and Update use the updated copy, Delete uses the
 * original, and any other mode does a live lookup through the poller provider. The person's direct
 * access rights are turned into pairs of control point name and timetable name at the same time.
 * Log entries are sorted by log type into control point, system or operator log tasks. Each of
 * these carries a mode taken from the log number and text from LogEntryFormatter.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public class ExportTaskFactory : IExportTaskFactory
    {
        /// <summary>
        /// Resolves control point and timetable names, and fetches the current person for modes
        /// other than Create, Update and Delete.
        /// </summary>
        private readonly IPollerFactoryProvider m_PollerFactoryProvider;

        public ExportTaskFactory(IPollerFactoryProvider pollerFactoryProvider)
        {
            m_PollerFactoryProvider = pollerFactoryProvider;
        }
        /// <summary>
        /// Every person path in this class ends here. The caller has already chosen the person, and
        /// this adds the resolved direct access rights. origGroupList may be null, which is what
        /// the log-based builders pass.
        /// </summary>
        public ExportTaskPerson GetTaskPerson(ExportTaskModeEnum mode, long personOid, LDPerson person, IReadOnlyDictionary<long, string> origGroupList)
        {
            var directAccessRights = GetDirectAccessRights(person);
            var exportTaskPerson = new ExportTaskPerson(mode, personOid, person, origGroupList, directAccessRights);
            return exportTaskPerson;
        }

        /// <summary>
        /// Picks the person snapshot by mode through GetPerson and returns null when that snapshot
        /// is missing, for example a Delete whose original is null. Group membership names come
        /// only from the original person, so a Create with no original passes a null list onward.
        /// </summary>
        public ExportTaskPerson GetTaskPerson(long personOid, ExportTaskModeEnum mode, LDPerson originalPerson, LDPerson updatedPerson)
        {
            var person = GetPerson(personOid, mode, originalPerson, updatedPerson);
            if (person == null)
                return null;

            IReadOnlyDictionary<long, string> origGroupList = null;
            if (originalPerson != null)
                origGroupList = originalPerson.GetPersonGroupMembershipNames();

            var exportTaskPerson = GetTaskPerson(mode, personOid, person, origGroupList);
            return exportTaskPerson;
        }

        /// <summary>
        /// Turns an operator log entry into a person task: the object OID becomes the person key
        /// and the log number sets the mode. Both objects are cast with 'as', so anything that is
        /// not an LDPerson becomes null. With mode Update, a non-person updated object therefore
        /// makes the whole result null.
        /// </summary>
        public ExportTaskPerson GetTaskPerson(dbLogEntry logEntry)
        {
            // A null entry and a null object type both stop here; the value of the object type is
            // not checked any further.
            if (logEntry?.OperatorLogObjectType == null)
                return null;

            if (logEntry.ObjectOID == null)
                return null;

            long personOid = logEntry.ObjectOID.Value;

            var task = GetTaskPerson(personOid,
                                     GetMode(logEntry.LogNumber),
                                     logEntry.OriginalObject as LDPerson,
                                     logEntry.UpdatedObject as LDPerson);

            return task;
        }
        
        /// <summary>
        /// Copies the control point OID, name and Lid straight from the entry without checking its
        /// log type. GetMode maps every non-person log number to Create, so these tasks come out in
        /// Create mode.
        /// </summary>
        public ExportTaskControlPoint GetTaskControlpoint(dbLogEntry logEntry)
        {
            var mode = GetMode(logEntry.LogNumber);
            ExportTaskControlPoint           exportTaskControlpoint = new ExportTaskControlPoint(
                mode, 
                logEntry.ControlPointOid, 
                logEntry.ControlPointName, 
                logEntry.ControlPointLid);
            return exportTaskControlpoint;
        }

        public ExportTaskControlpointLog GetTaskControlpointLog(dbLogEntry logEntry)
        {
            // Only transaction log entries produce a task. A null entry also returns null, because
            // the null-conditional yields null, which never equals TransactionLog.
            if (logEntry?.Logtype != LogType.TransactionLog)
                return null;

            var mode    = GetMode(logEntry.LogNumber);
            var cp      = GetTaskControlpoint(logEntry);

            // The person attached as the updated object, when there is one, is keyed by its own
            // OID rather than the entry's ObjectOID, and is built without an original group list.
            var logPerson = logEntry.UpdatedObject as LDPerson;
            ExportTaskPerson taskPerson = null;
            if (logPerson != null)
                taskPerson = GetTaskPerson(mode, logPerson.OID, logPerson, null);

            // The log type comes from GetLogType and stays null for any number it does not list,
            // for example StarInput124.
            var log = new ExportTaskControlpointLog(
                mode,
                logEntry,
                LogEntryFormatter.LogTextFromLog(logEntry, false),
                taskPerson,
                cp,
                GetLogType(logEntry.LogNumber));

            return log;
        }

        /// <summary>
        /// The caller must supply the person, because the system log entry is not searched for one
        /// here; without it the task carries no person.
        /// </summary>
        public ExportTaskSystemLog GetTaskSystemLog(dbLogEntry logEntry, LDPerson person = null)
        {
            if (logEntry?.Logtype != LogType.SystemLog)
                return null;

            var mode    = GetMode(logEntry.LogNumber);

            ExportTaskPerson taskPerson = null;
            if (person != null)
                taskPerson = GetTaskPerson(mode, person.OID, person, null);

            return new ExportTaskSystemLog(mode, logEntry, LogEntryFormatter.LogTextFromLog(logEntry, false), taskPerson);
        }

        /// <summary>
        /// Operator log tasks carry only the mode, the entry and the formatted text, with no person
        /// or control point.
        /// </summary>
        public ExportTaskOperatorLog GetTaskOperatorLog(dbLogEntry logEntry)
        {
            if (logEntry?.Logtype != LogType.OperatorLog)
                return null;

            var mode = GetMode(logEntry.LogNumber);
            return new ExportTaskOperatorLog(mode, logEntry, LogEntryFormatter.LogTextFromLog(logEntry, false));
        }
        
        /// <summary>
        /// Builds (control point name, timetable name) pairs from the person's direct rights. A
        /// right is skipped silently when its control point or timetable cannot be found, so the
        /// list can be shorter than DirectAccessRights. A null person or null rights gives an empty
        /// list, never null.
        /// </summary>
        private List<System.Tuple<string, string>> GetDirectAccessRights(LDPerson person)
        {
            var rightList = new List<System.Tuple<string, string>>();

            if (person?.DirectAccessRights != null)
            {
                foreach (var directAccessRight in person.DirectAccessRights)
                {
                    string controlpointName;
                    if (!m_PollerFactoryProvider.GetControlpointName(directAccessRight.ControlPointOid, out controlpointName))
                        continue;

                    // Timetable OIDs at or below 1, negatives included, get the literal label
                    // "[Always]" with no timetable lookup; for example, OID 1 on a control point
                    // named X yields (X, [Always]).
                    if (directAccessRight.TimeTableOid <= 1L)
                    {
                        //0 and 1 are always enabled
                        rightList.Add(new System.Tuple<string, string>(controlpointName, "[Always]"));
                        continue;
                    }

                    string timetableName;
                    if (!m_PollerFactoryProvider.GetTimeTableName(directAccessRight.TimeTableOid, out timetableName))
                        continue;

                    rightList.Add(new System.Tuple<string, string>(controlpointName, timetableName));
                }
            }

            return rightList;
        }

        /// <summary>
        /// Any mode value other than Create, Update or Delete falls to the live lookup, which
        /// returns null when no person has that OID.
        /// </summary>
        private LDPerson GetPerson(long personOid, ExportTaskModeEnum mode, LDPerson originalPerson, LDPerson updatedPerson)
        {
            //use orig package if deleted
            LDPerson person;
            switch (mode)
            {
                case ExportTaskModeEnum.Create:
                case ExportTaskModeEnum.Update:
                    person = updatedPerson;
                    break;

                case ExportTaskModeEnum.Delete:
                    person = originalPerson;
                    break;

                default:
                    person = m_PollerFactoryProvider.GetPerson(personOid);
                    break;
            }
            return person;
        }

        /// <summary>
        /// Only the three person log numbers (the operator's object create, update and delete) map to
        /// a distinct mode; every other log number counts as Create, so control point and system
        /// log tasks are always built in Create mode.
        /// </summary>
        private ExportTaskModeEnum GetMode(PollingLogNumber logNumber)
        {
            ExportTaskModeEnum mode;
            switch (logNumber)
            {
                case PollingLogNumber.PersonCreated:
                    mode = ExportTaskModeEnum.Create;
                    break;
                case PollingLogNumber.PersonDeleted:
                    mode = ExportTaskModeEnum.Delete;
                    break;
                case PollingLogNumber.PersonModified:
                    mode = ExportTaskModeEnum.Update;
                    break;
                default:
                    mode = ExportTaskModeEnum.Create;
                    break;
            }
            return mode;
        }


        /// <summary>
        /// Folds the numbered variants of each event into one export category. For example,
        /// DoorUnlocked25 gives DoorUnlocked while DoorUnlockedTimeTable26 gives DoorUnlockedTime.
        /// A number with no case leaves the result null, and callers pass that null on unchanged.
        /// </summary>
        private ExportControlPointLogTypesEnum? GetLogType(PollingLogNumber logNumber)
        {
            ExportControlPointLogTypesEnum? logType = null;
            switch (logNumber)
            {
                case PollingLogNumber.DoorLocked11:
                case PollingLogNumber.DoorLocked12:
                case PollingLogNumber.DoorLocked13:
                case PollingLogNumber.DoorLocked14:
                case PollingLogNumber.DoorLocked15:
                case PollingLogNumber.DoorLocked16:
                    logType = ExportControlPointLogTypesEnum.DoorLocked;
                    break;
                case PollingLogNumber.DoorUnlocked1:
                case PollingLogNumber.DoorUnlocked2:
                case PollingLogNumber.DoorUnlocked3:
                case PollingLogNumber.DoorUnlocked4:
                case PollingLogNumber.DoorUnlocked5:
                case PollingLogNumber.DoorUnlocked6:
                case PollingLogNumber.DoorUnlocked25:
                    logType = ExportControlPointLogTypesEnum.DoorUnlocked;
                    break;
                case PollingLogNumber.DoorUnlockedTimeTable21:
                case PollingLogNumber.DoorUnlockedTimeTable22:
                case PollingLogNumber.DoorUnlockedTimeTable23:
                case PollingLogNumber.DoorUnlockedTimeTable24:
                case PollingLogNumber.DoorUnlockedTimeTable26:
                    logType = ExportControlPointLogTypesEnum.DoorUnlockedTime;
                    break;
                case PollingLogNumber.LogcardUsed53:
                case PollingLogNumber.LogcardUsed54:
                case PollingLogNumber.LogcardUsed55:
                case PollingLogNumber.LogcardUsed56:
                    logType = ExportControlPointLogTypesEnum.LogcardUsed;
                    break;
                case PollingLogNumber.KeyRejected71:
                case PollingLogNumber.KeyRejected72:
                case PollingLogNumber.KeyRejected73:
                case PollingLogNumber.KeyRejected74:
                case PollingLogNumber.KeyRejected75:
                case PollingLogNumber.KeyRejected76:
                case PollingLogNumber.KeyRejected77:
                case PollingLogNumber.KeyRejected78:
                case PollingLogNumber.KeyRejected79:
                case PollingLogNumber.KeyRejected80:
                case PollingLogNumber.KeyRejected81:
                case PollingLogNumber.KeyRejected82:
                case PollingLogNumber.KeyRejected83:
                    logType = ExportControlPointLogTypesEnum.KeyRejected;
                    break;
                case PollingLogNumber.DAS_Unarmed131:
                case PollingLogNumber.DAS_Unarmed132:
                case PollingLogNumber.DAS_Unarmed133:
                case PollingLogNumber.DAS_Unarmed134:
                case PollingLogNumber.DAS_Unarmed135:
                case PollingLogNumber.DAS_Unarmed136:
                case PollingLogNumber.DAS_Unarmed137:
                case PollingLogNumber.DAS_Unarmed138:
                case PollingLogNumber.DAS_Unarmed139:
                case PollingLogNumber.DAS_Unarmed140:
                case PollingLogNumber.DAS_Unarmed141:
                    logType = ExportControlPointLogTypesEnum.DASUnarmed;
                    break;
                case PollingLogNumber.DAS_Armed151:
                case PollingLogNumber.DAS_Armed152:
                case PollingLogNumber.DAS_Armed153:
                case PollingLogNumber.DAS_Armed154:
                case PollingLogNumber.DAS_Armed155:
                case PollingLogNumber.DAS_Armed156:
                case PollingLogNumber.DAS_Armed157:
                case PollingLogNumber.DAS_Armed158:
                case PollingLogNumber.DAS_Armed159:
                case PollingLogNumber.DAS_Armed160:
                case PollingLogNumber.DAS_Armed161:
                case PollingLogNumber.DAS_Armed162:
                    logType = ExportControlPointLogTypesEnum.DASArmed;
                    break;
                case PollingLogNumber.DAS_PrealarmStarted171:
                case PollingLogNumber.DAS_PrealarmStarted172:
                case PollingLogNumber.DAS_PrealarmStarted173:
                case PollingLogNumber.DAS_PrealarmStarted174:
                case PollingLogNumber.DAS_PrealarmStarted175:
                case PollingLogNumber.DAS_PrealarmStarted176:
                case PollingLogNumber.DAS_PrealarmStarted177:
                case PollingLogNumber.DAS_PrealarmStarted178:
                case PollingLogNumber.DAS_PrealarmStarted179:
                case PollingLogNumber.DAS_PrealarmStarted180:
                case PollingLogNumber.DAS_PrealarmStarted181:
                    logType = ExportControlPointLogTypesEnum.DASPrealarmStarted;
                    break;
                case PollingLogNumber.DAS_TimerProgrammed191:
                case PollingLogNumber.DAS_TimerProgrammed192:
                case PollingLogNumber.DAS_TimerProgrammed193:
                case PollingLogNumber.DAS_TimerProgrammed194:
                case PollingLogNumber.DAS_TimerProgrammed195:
                case PollingLogNumber.DAS_TimerProgrammed196:
                case PollingLogNumber.DAS_TimerProgrammed197:
                    logType = ExportControlPointLogTypesEnum.DASTimerProgrammed;
                    break;
            }
            return logType;
        }
    }
}
