/*
 * Translates object types between the domain enum and the web API enum. Most members have the same
 * name on both sides, but five are renamed: InputFunction becomes InputConfiguration,
 * OutputFunction becomes OutputConfiguration, LogSettingFunction becomes LogConfiguration,
 * LicenseManagement becomes License, and SpecialDaysPeriod becomes SpecialDayPeriod. The two
 * directions handle values they don't know differently. MapToDto returns None, while MapToDomain
 * throws ArgumentOutOfRangeException. A domain type with no case therefore reaches the API as None
 * and maps back to None, so the original type is lost without any error.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIUniLockObjectTypeMapper
    {
        /// <summary>
        /// Each case pairs by name, not by numeric value, so the two enums may order or number
        /// their members differently without breaking this mapping.
        /// </summary>
        public static WebAPIUniLockObjectType MapToDto(UniLockObjectType type)
        {
            switch (type)
            {
                case UniLockObjectType.None:
                    return WebAPIUniLockObjectType.None;
                case UniLockObjectType.ControlPoint:
                    return WebAPIUniLockObjectType.ControlPoint;
                // This is the first of the renamed pairs. The API side uses a "Configuration" name
                // where the domain side uses a "Function" name, and MapToDomain undoes this
                // pairing.
                case UniLockObjectType.InputFunction:
                    return WebAPIUniLockObjectType.InputConfiguration;
                case UniLockObjectType.OutputFunction:
                    return WebAPIUniLockObjectType.OutputConfiguration;
                case UniLockObjectType.LogSettingFunction:
                    return WebAPIUniLockObjectType.LogConfiguration;
                case UniLockObjectType.TimeTable:
                    return WebAPIUniLockObjectType.TimeTable;
                case UniLockObjectType.TimeTableException:
                    return WebAPIUniLockObjectType.TimeTableException;
                case UniLockObjectType.TimePeriod:
                    return WebAPIUniLockObjectType.TimePeriod;
                case UniLockObjectType.SharedException:
                    return WebAPIUniLockObjectType.SharedException;
                case UniLockObjectType.Gateway:
                    return  WebAPIUniLockObjectType.Gateway;
                case UniLockObjectType.SecurityLevelTimeTable:
                    return WebAPIUniLockObjectType.SecurityLevelTimeTable;
                case UniLockObjectType.DASGroup:
                    return WebAPIUniLockObjectType.DASGroup;
                case UniLockObjectType.Area:
                    return WebAPIUniLockObjectType.Area;
                case UniLockObjectType.SpecialDayCalender:
                    return WebAPIUniLockObjectType.SpecialDayCalender;
                case UniLockObjectType.Person:
                    return WebAPIUniLockObjectType.Person;
                case UniLockObjectType.PersonGroup:
                    return WebAPIUniLockObjectType.PersonGroup;
                case UniLockObjectType.SpecialDaysPeriod:
                    return WebAPIUniLockObjectType.SpecialDayPeriod;
                case UniLockObjectType.Operator:
                    return WebAPIUniLockObjectType.Operator;
                case UniLockObjectType.OperatorGroup:
                    return WebAPIUniLockObjectType.OperatorGroup;
                case UniLockObjectType.Language:
                    return WebAPIUniLockObjectType.Language;
                // This is a rename pair: the domain's LicenseManagement goes out as License, and
                // MapToDomain turns License back into LicenseManagement.
                case UniLockObjectType.LicenseManagement:
                    return WebAPIUniLockObjectType.License;
                case UniLockObjectType.DatabaseConfiguration:
                    return WebAPIUniLockObjectType.DatabaseConfiguration;
                case UniLockObjectType.LogEntry:
                    return WebAPIUniLockObjectType.LogEntry;
                case UniLockObjectType.MaintainDatabase:
                    return WebAPIUniLockObjectType.MaintainDatabase;
                case UniLockObjectType.GatewayConnector:
                    return WebAPIUniLockObjectType.GatewayConnector;
                // Domain values without a case are reported as None instead of raising an error. A
                // new UniLockObjectType that gets no case here will quietly show up as None in API
                // output.
                default:
                    return WebAPIUniLockObjectType.None;
            }
        }

        /// <summary>
        /// This is the inverse of MapToDto. The cases appear in a slightly different order, but
        /// they cover the same pairs, including the five renamed ones.
        /// </summary>
        public static UniLockObjectType MapToDomain(WebAPIUniLockObjectType type)
        {
            switch (type)
            {
                case WebAPIUniLockObjectType.None:
                    return UniLockObjectType.None;
                case WebAPIUniLockObjectType.ControlPoint:
                    return UniLockObjectType.ControlPoint;
                case WebAPIUniLockObjectType.InputConfiguration:
                    return UniLockObjectType.InputFunction;
                case WebAPIUniLockObjectType.OutputConfiguration:
                    return UniLockObjectType.OutputFunction;
                case WebAPIUniLockObjectType.LogConfiguration:
                    return UniLockObjectType.LogSettingFunction;
                case WebAPIUniLockObjectType.TimeTable:
                    return UniLockObjectType.TimeTable;
                case WebAPIUniLockObjectType.TimePeriod:
                    return UniLockObjectType.TimePeriod;
                case WebAPIUniLockObjectType.TimeTableException:
                    return UniLockObjectType.TimeTableException;
                case WebAPIUniLockObjectType.SharedException:
                    return UniLockObjectType.SharedException;
                case WebAPIUniLockObjectType.Gateway:
                    return UniLockObjectType.Gateway;
                case WebAPIUniLockObjectType.SecurityLevelTimeTable:
                    return UniLockObjectType.SecurityLevelTimeTable;
                case WebAPIUniLockObjectType.DASGroup:
                    return UniLockObjectType.DASGroup;
                case WebAPIUniLockObjectType.Area:
                    return UniLockObjectType.Area;
                case WebAPIUniLockObjectType.SpecialDayCalender:
                    return UniLockObjectType.SpecialDayCalender;
                case WebAPIUniLockObjectType.Person:
                    return UniLockObjectType.Person;
                case WebAPIUniLockObjectType.PersonGroup:
                    return UniLockObjectType.PersonGroup;
                case WebAPIUniLockObjectType.SpecialDayPeriod:
                    return UniLockObjectType.SpecialDaysPeriod;
                case WebAPIUniLockObjectType.Operator:
                    return UniLockObjectType.Operator;
                case WebAPIUniLockObjectType.OperatorGroup:
                    return UniLockObjectType.OperatorGroup;
                case WebAPIUniLockObjectType.Language:
                    return UniLockObjectType.Language;
                case WebAPIUniLockObjectType.License:
                    return UniLockObjectType.LicenseManagement;
                case WebAPIUniLockObjectType.DatabaseConfiguration:
                    return UniLockObjectType.DatabaseConfiguration;
                case WebAPIUniLockObjectType.LogEntry:
                    return UniLockObjectType.LogEntry;
                case WebAPIUniLockObjectType.MaintainDatabase:
                    return UniLockObjectType.MaintainDatabase;
                case WebAPIUniLockObjectType.GatewayConnector:
                    return UniLockObjectType.GatewayConnector;
                // Unlike MapToDto, an API value without a case is rejected, so a bad object type
                // coming in through the API fails instead of becoming None.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

        }
    }
}
