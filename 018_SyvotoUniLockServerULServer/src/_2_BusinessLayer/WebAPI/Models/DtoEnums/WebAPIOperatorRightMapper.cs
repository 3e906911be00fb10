/*
 * Translates object types between the shared domain enum and the Web API operator right enum in
 * both directions. Both methods list the same sixteen pairs, so those values round-trip. They
 * differ on anything else: MapToDto returns None while MapToDomain throws.
 */
using System;
using asud = Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIOperatorRightMapper
    {
        /// <summary>
        /// Several pairs differ in name: SharedTimeTable becomes SharedException,
        /// OperatorGroupTypeItem becomes OperatorGroup, LogMessage becomes Log and UserAlarmTable
        /// becomes Alarm. A numeric cast or a lookup by name therefore could not replace this
        /// switch.
        /// </summary>
        public static WebAPIOperatorRight MapToDto(asud.Enums.UniLockObjectType type)
        {
            switch(type)
            {
            case asud.Enums.UniLockObjectType.None: return WebAPIOperatorRight.None;
            case asud.Enums.UniLockObjectType.ControlPoint: return WebAPIOperatorRight.ControlPoint;
            case asud.Enums.UniLockObjectType.TimeTable: return WebAPIOperatorRight.TimeTable;
            case asud.Enums.UniLockObjectType.SharedTimeTable: return WebAPIOperatorRight.SharedException;
            case asud.Enums.UniLockObjectType.SecurityLevelTimeTable: return WebAPIOperatorRight.SecurityLevelTimeTable;
            case asud.Enums.UniLockObjectType.Gateway: return WebAPIOperatorRight.Gateway;
            case asud.Enums.UniLockObjectType.DASGroup: return WebAPIOperatorRight.DASGroup;
            case asud.Enums.UniLockObjectType.Person: return WebAPIOperatorRight.Person;
            case asud.Enums.UniLockObjectType.PersonGroup: return WebAPIOperatorRight.PersonGroup;
            case asud.Enums.UniLockObjectType.Operator: return WebAPIOperatorRight.Operator;
            case asud.Enums.UniLockObjectType.OperatorGroupTypeItem: return WebAPIOperatorRight.OperatorGroup;
            case asud.Enums.UniLockObjectType.LogMessage: return WebAPIOperatorRight.Log;
            case asud.Enums.UniLockObjectType.GatewayConnector: return WebAPIOperatorRight.GatewayConnector;
            case asud.Enums.UniLockObjectType.Area: return WebAPIOperatorRight.Area;
            case asud.Enums.UniLockObjectType.UserAlarmTable: return WebAPIOperatorRight.Alarm;
            case asud.Enums.UniLockObjectType.SpecialDayCalender: return WebAPIOperatorRight.SpecialDayCalender;
            // Any domain type outside the sixteen listed becomes None, so mapping it back with
            // MapToDomain yields None rather than the original type.
            default: return WebAPIOperatorRight.None;
            }
        }

        /// <summary>
        /// Inverse of MapToDto for the sixteen listed rights. The case order differs from MapToDto,
        /// with Gateway before SecurityLevelTimeTable and Area earlier, but order in a switch does
        /// not change the result.
        /// </summary>
        public static asud.Enums.UniLockObjectType MapToDomain(WebAPIOperatorRight type)
        {
            switch(type)
            {
            case WebAPIOperatorRight.None: return asud.Enums.UniLockObjectType.None;
            case WebAPIOperatorRight.ControlPoint: return asud.Enums.UniLockObjectType.ControlPoint;
            case WebAPIOperatorRight.TimeTable: return asud.Enums.UniLockObjectType.TimeTable;
            case WebAPIOperatorRight.SharedException: return asud.Enums.UniLockObjectType.SharedTimeTable;
            case WebAPIOperatorRight.Gateway: return asud.Enums.UniLockObjectType.Gateway;
            case WebAPIOperatorRight.SecurityLevelTimeTable: return asud.Enums.UniLockObjectType.SecurityLevelTimeTable;
            case WebAPIOperatorRight.DASGroup: return asud.Enums.UniLockObjectType.DASGroup;
            case WebAPIOperatorRight.Area: return asud.Enums.UniLockObjectType.Area;
            case WebAPIOperatorRight.Person: return asud.Enums.UniLockObjectType.Person;
            case WebAPIOperatorRight.PersonGroup: return asud.Enums.UniLockObjectType.PersonGroup;
            case WebAPIOperatorRight.Operator: return asud.Enums.UniLockObjectType.Operator;
            case WebAPIOperatorRight.OperatorGroup: return asud.Enums.UniLockObjectType.OperatorGroupTypeItem;
            case WebAPIOperatorRight.Log: return asud.Enums.UniLockObjectType.LogMessage;
            case WebAPIOperatorRight.GatewayConnector: return asud.Enums.UniLockObjectType.GatewayConnector;
            case WebAPIOperatorRight.Alarm: return asud.Enums.UniLockObjectType.UserAlarmTable;
            case WebAPIOperatorRight.SpecialDayCalender: return asud.Enums.UniLockObjectType.SpecialDayCalender;
            // An API value outside the listed rights, such as an integer cast to the enum that
            // names no member, throws instead of mapping to None, so unmatched client input fails
            // here.
            default: throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
