/*
 * Builds dbPollerMessage instances that ask a control unit to act: receive time tables, security
 * levels, calendars, drift data or keys, switch outputs, arm or unarm alarms, unlock a door,
 * reset, or take firmware. Most methods pass the message type, locality OID, control unit OID and
 * an object OID to the dbPollerMessage constructor in that order. Some then put a table number,
 * output number or start time into SecondOID. Operator OID, name and computer come from a
 * dbSessionInfo via FillSessionInfo. Output and alarm methods throw ArgumentOutOfRangeException on
 * an output number outside 1 to 8 or a DAS kind that does not fit the method.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    public class PollerMessageFactory : IPollerMessageFactory
    {
        /// <summary>
        /// Arguments reach the constructor as locality, control unit, table, which reverses this
        /// method's order. The byte tableNumber is widened into SecondOID.
        /// </summary>
        public dbPollerMessage GetTimeTableMessage(long timeTableOID, long controlUnitOID, long localityOID, Byte tableNumber)
        {
            return new dbPollerMessage(PollerMessageType.SendTimeTable, localityOID, controlUnitOID, timeTableOID)
                       {
                           SecondOID = tableNumber
                       };
        }

        public dbPollerMessage GetTimeTableExceptionMessage(long timeTableOID, long controlUnitOID, long localityOID, Byte tableNumber)
        {
            return new dbPollerMessage(PollerMessageType.SendTimetableException, localityOID, controlUnitOID, timeTableOID)
                       {
                           SecondOID = tableNumber
                       };
        }

        /// <summary>
        /// No single table is named, so the object OID slot is 0.
        /// </summary>
        public dbPollerMessage GetAllTimeTablesMessage(long controlUnitOID, long localityOID)
        {
            return new dbPollerMessage(PollerMessageType.SendAllTimetables, localityOID, controlUnitOID, 0);
        }

        /// <summary>
        /// Unlike the exception variant below, no table number is written to SecondOID.
        /// </summary>
        public dbPollerMessage GetSecurityLevelTimeTableMessage(long securityLevelTimeTableOID, long controlUnitOID, long localityOID)
        {
            return new dbPollerMessage(PollerMessageType.SendSecurityLevelTimetable, localityOID, controlUnitOID, securityLevelTimeTableOID);
        }

        public dbPollerMessage GetSecurityLevelExceptionMessage(long timeTableOID, long controlUnitOID, long localityOID, Byte tableNumber)
        {
            return new dbPollerMessage(PollerMessageType.SendSecurityLevelException, localityOID, controlUnitOID, timeTableOID) 
                {
                    SecondOID = tableNumber 
                };
        }

        /// <summary>
        /// The gateway OID fills the locality slot and the control point OID fills the control unit
        /// slot.
        /// </summary>
        public dbPollerMessage GetSpecialDayCalenderMessage(long controlPointOID, long gatewayOid)
        {
            return new dbPollerMessage(PollerMessageType.SendSpecialDayCalendar, gatewayOid, controlPointOID, 0);
        }

        public dbPollerMessage GetDriftMessage(long controlUnitOID, long localityOID)
        {
            return new dbPollerMessage(PollerMessageType.SendDrift, localityOID, controlUnitOID, 0);
        }

        public dbPollerMessage GetAllKeysMessage(long controlUnitOID, long localityOID)
        {
            return new dbPollerMessage(PollerMessageType.SendAllKeys, localityOID, controlUnitOID, 0);
        }

        /// <summary>
        /// Validation runs before anything is built, so an output outside 1 to 8 yields no message.
        /// The shared builder leaves Type unset, and this method then marks it ActivateOutput.
        /// </summary>
        public dbPollerMessage GetActivateOutput(long controlUnitOID, string controlUnitName, long localityOID, int outputNo, dbSessionInfo sessionInfo)
        {
            ThrowIfOutputNoIsInvalid(outputNo);

            var message = GetOutputMessage(controlUnitOID, controlUnitName, localityOID, outputNo, sessionInfo);
            message.Type = PollerMessageType.ActivateOutput;
            return message;
        }

        public dbPollerMessage GetDeactivateOutput(long controlUnitOID, string controlUnitName, long localityOID, int outputNo, dbSessionInfo sessionInfo)
        {
            ThrowIfOutputNoIsInvalid(outputNo);

            var message = GetOutputMessage(controlUnitOID, controlUnitName, localityOID, outputNo, sessionInfo);
            message.Type = PollerMessageType.DeactivateOutput;
            return message;
        }

        /// <summary>
        /// The helper fills in session data and the target. It throws when the control unit's
        /// DasKind is not Local, so no message is returned in that case.
        /// </summary>
        public dbPollerMessage GetArmAlarmForLocalDAS(LDControlPoint controlUnit, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage(PollerMessageType.ArmAlarm, controlUnit.LocalityOID, controlUnit.OID, 0);
            GetAlarmMessageForLocalDAS(controlUnit, sessionInfo, message);

            return message;
        }

        /// <summary>
        /// The start time is stored in SecondOID only after the helper's DasKind check has passed.
        /// </summary>
        public dbPollerMessage GetArmAlarmTimedForLocalDAS(LDControlPoint controlUnit, uint startTime, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage(PollerMessageType.ArmAlarmTimed, controlUnit.LocalityOID, controlUnit.OID, 0);
            GetAlarmMessageForLocalDAS(controlUnit, sessionInfo, message);
            message.SecondOID = startTime;

            return message;
        }

        public dbPollerMessage GetUnarmAlarmForLocalDAS(LDControlPoint controlUnit, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage(PollerMessageType.UnarmAlarm, controlUnit.LocalityOID, controlUnit.OID, 0);
            GetAlarmMessageForLocalDAS(controlUnit, sessionInfo, message);

            return message;
        }

        /// <summary>
        /// In the group variant the control unit still supplies the locality and control unit OIDs,
        /// but the target named in the message is dasGroup.
        /// </summary>
        public dbPollerMessage GetArmAlarmForGroupDAS(LDControlPoint controlUnit, dbDASGroup dasGroup, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage(PollerMessageType.ArmAlarm, controlUnit.LocalityOID, controlUnit.OID, 0);
            GetAlarmMessageForGroupDAS(controlUnit, dasGroup, sessionInfo, message);

            return message;
        }

        public dbPollerMessage GetArmAlarmTimedForGroupDAS(LDControlPoint controlUnit, dbDASGroup dasGroup, uint startTime, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage(PollerMessageType.ArmAlarmTimed, controlUnit.LocalityOID, controlUnit.OID, 0);
            GetAlarmMessageForGroupDAS(controlUnit, dasGroup, sessionInfo, message);
            message.SecondOID = startTime;

            return message;
        }

        public dbPollerMessage GetUnarmAlarmForGroupDAS(LDControlPoint controlUnit, dbDASGroup dasGroup, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage(PollerMessageType.UnarmAlarm, controlUnit.LocalityOID, controlUnit.OID, 0);
            GetAlarmMessageForGroupDAS(controlUnit, dasGroup, sessionInfo, message);

            return message;
        }

        /// <summary>
        /// There is no DasKind check here, and the target is always the control unit itself.
        /// </summary>
        public dbPollerMessage GetUnlockDoor(LDControlPoint controlUnit, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage(PollerMessageType.UnlockDoor, controlUnit.LocalityOID, controlUnit.OID, 0);
            message.ObjectName = controlUnit.Name;
            message.ObjectOID = controlUnit.OID;

            FillSessionInfo(sessionInfo, message);

            return message;
        }

        /// <summary>
        /// Carries only the reset type and the two OIDs, with no session or operator data.
        /// </summary>
        public dbPollerMessage GetResetLS10(long controlUnitOID, long localityOID)
        {
            return new dbPollerMessage(PollerMessageType.ResetControlPoint, localityOID, controlUnitOID, 0);
        }

        /// <summary>
        /// Firmware messages address a whole locality, so the control unit and object slots are 0.
        /// Operator fields are set straight from the arguments instead of through FillSessionInfo.
        /// </summary>
        public dbPollerMessage GetInstallFirmware(long localityOID, long operatorOID, string operatorName, string computerName, IFullSoftware revision)
        {
            return new dbPollerMessage(PollerMessageType.InstallFirmware, localityOID, 0, 0)
                {
                    OperatorOID = operatorOID,
                    OperatorName = operatorName,
                    ComputerName = computerName,
                    FullSoftware = revision
                };
        }

        public dbPollerMessage GetUploadLocalityFirmwareQuickly(long localityOID, long operatorOID, string operatorName, string computerName)
        {
            return new dbPollerMessage(PollerMessageType.UploadFirmwareQuickly, localityOID, 0, 0)
            {
                OperatorOID = operatorOID,
                OperatorName = operatorName,
                ComputerName = computerName,
                
            };
        }

        /// <summary>
        /// Session data is filled before the check. On a mismatch the exception escapes, and the
        /// partly filled message is never returned by the callers above.
        /// </summary>
        private void GetAlarmMessageForLocalDAS(LDControlPoint controlUnit, dbSessionInfo sessionInfo, dbPollerMessage message)
        {
            FillSessionInfo(sessionInfo, message);

            if (controlUnit.DasKind == DASType.Local)
            {
                message.ObjectName = controlUnit.Name;
                message.ObjectOID = controlUnit.OID;
            }
            else
            {
                throw new ArgumentOutOfRangeException(string.Format("Trying to arm alarm for a local DAS, wich is {0}", controlUnit.DasKind));
            }
        }

        /// <summary>
        /// For a DASGroup control unit the group's name and OID become the target, so a null
        /// dasGroup then throws NullReferenceException. For any other kind, dasGroup is never read.
        /// </summary>
        private void GetAlarmMessageForGroupDAS(LDControlPoint controlUnit, dbDASGroup dasGroup, dbSessionInfo sessionInfo, dbPollerMessage message)
        {
            FillSessionInfo(sessionInfo, message);

            if (controlUnit.DasKind == DASType.DASGroup)
            {
                message.ObjectName = dasGroup.ObjectName;
                message.ObjectOID = dasGroup.OID;
            }
            else
            {
                throw new ArgumentOutOfRangeException(string.Format("Trying to arm alarm for a group DAS, wich is {0}", controlUnit.DasKind));
            }
        }

        /// <summary>
        /// Uses the parameterless constructor and sets fields one by one, leaving Type for the
        /// caller. The output number, already checked to be 1 to 8, becomes SecondOID: output 3
        /// gives SecondOID 3, and the uint cast never sees a negative value.
        /// </summary>
        private dbPollerMessage GetOutputMessage(long controlUnitOID, string controlUnitName, long localityOID, int outputNo, dbSessionInfo sessionInfo)
        {
            var message = new dbPollerMessage();
            message.ControlPointOID = controlUnitOID;
            message.LocalityOID = localityOID;
            message.SecondOID = (uint)outputNo;
            message.ObjectOID = controlUnitOID;
            message.ObjectName = controlUnitName;

            FillSessionInfo(sessionInfo, message);

            return message;
        }

        /// <summary>
        /// Bounds are inclusive: 1 and 8 pass, while 0 and 9 throw ArgumentOutOfRangeException with
        /// the rejected number in its text.
        /// </summary>
        private static void ThrowIfOutputNoIsInvalid(int outputNo)
        {
            if (outputNo < 1 || outputNo > 8)
            {
                throw new ArgumentOutOfRangeException(String.Format("Output must be 1 to 8. Was {0}", outputNo));
            }
        }

        /// <summary>
        /// A null session is allowed and leaves the operator fields as the message already had
        /// them.
        /// </summary>
        private void FillSessionInfo(dbSessionInfo sessionInfo, dbPollerMessage message)
        {
            if (sessionInfo == null)
                return;

            message.OperatorOID = sessionInfo.OperatorOID;
            message.OperatorName = sessionInfo.OperatorName;
            message.ComputerName = sessionInfo.ComputerName;
        }
    }
}
