/*
 * Maps the kind of object a log entry refers to into the single Web API reference-type enum, from
 * either ElementOidValues or ElementGuidValues. Both overloads list the same sixteen target
 * members case by case and match by name, so a reference reports the same DTO type whichever
 * source enum described it. The overload is chosen at compile time purely from the argument's enum
 * type. Anything without a case throws ArgumentOutOfRangeException with the offending value.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPILogObjectReferenceTypesMapper
    {
        /// <summary>
        /// Intentionally omits ElementOidValues.SpecialDayItem and ElementOidValues.System
        /// since they are not shown in UI and thus it was decided not to map them in the webapi.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The element type is not mapped.</exception>
        public static WebAPILogObjectReferenceType MapToDto(ElementOidValues elementType)
        {
            // Unknown maps to Unknown, so an unclassified reference stays valid output instead of
            // raising.
            switch (elementType)
            {
                case ElementOidValues.Unknown:
                    return WebAPILogObjectReferenceType.Unknown;
                case ElementOidValues.ControlPoint:
                    return WebAPILogObjectReferenceType.ControlPoint;
                case ElementOidValues.Person:
                    return WebAPILogObjectReferenceType.Person;
                case ElementOidValues.PersonGroup:
                    return WebAPILogObjectReferenceType.PersonGroup;
                case ElementOidValues.TimeTable:
                    return WebAPILogObjectReferenceType.TimeTable;
                case ElementOidValues.SecurityLevelTimeTable:
                    return WebAPILogObjectReferenceType.SecurityLevelTimeTable;
                case ElementOidValues.SpecialDayCalendar:
                    return WebAPILogObjectReferenceType.SpecialDayCalendar;
                case ElementOidValues.SharedExceptionPeriod:
                    return WebAPILogObjectReferenceType.SharedExceptionPeriod;
                case ElementOidValues.Operator:
                    return WebAPILogObjectReferenceType.Operator;
                case ElementOidValues.ExchangeChannel:
                    return WebAPILogObjectReferenceType.ExchangeChannel;
                case ElementOidValues.Gateway:
                    return WebAPILogObjectReferenceType.Gateway;
                case ElementOidValues.AlarmDisarmOperator:
                    return WebAPILogObjectReferenceType.AlarmDisarmOperator;
                // AffectedObject is its own DTO member; nothing here resolves which concrete kind
                // of object it points at.
                case ElementOidValues.AffectedObject:
                    return WebAPILogObjectReferenceType.AffectedObject;
                case ElementOidValues.Area:
                    return WebAPILogObjectReferenceType.Area;
                case ElementOidValues.OperatorGroup:
                    return WebAPILogObjectReferenceType.OperatorGroup;
                case ElementOidValues.Task:
                    return WebAPILogObjectReferenceType.Task;
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }

        /// <summary>
        /// Uses the same table as the ElementOidValues overload, keyed on ElementGuidValues. The
        /// return type is nullable, but every path either returns one of the sixteen members or
        /// throws, so callers never get null from it. Keep both switches in step when a reference
        /// kind is added, or the two sources will disagree for that kind.
        /// </summary>
        public static WebAPILogObjectReferenceType? MapToDto(ElementGuidValues elementType)
        {
            switch (elementType)
            {
                case ElementGuidValues.Unknown:
                    return WebAPILogObjectReferenceType.Unknown;
                case ElementGuidValues.ControlPoint:
                    return WebAPILogObjectReferenceType.ControlPoint;
                case ElementGuidValues.Person:
                    return WebAPILogObjectReferenceType.Person;
                case ElementGuidValues.PersonGroup:
                    return WebAPILogObjectReferenceType.PersonGroup;
                case ElementGuidValues.TimeTable:
                    return WebAPILogObjectReferenceType.TimeTable;
                case ElementGuidValues.SecurityLevelTimeTable:
                    return WebAPILogObjectReferenceType.SecurityLevelTimeTable;
                case ElementGuidValues.SpecialDayCalendar:
                    return WebAPILogObjectReferenceType.SpecialDayCalendar;
                case ElementGuidValues.SharedExceptionPeriod:
                    return WebAPILogObjectReferenceType.SharedExceptionPeriod;
                case ElementGuidValues.Operator:
                    return WebAPILogObjectReferenceType.Operator;
                case ElementGuidValues.ExchangeChannel:
                    return WebAPILogObjectReferenceType.ExchangeChannel;
                case ElementGuidValues.Gateway:
                    return WebAPILogObjectReferenceType.Gateway;
                case ElementGuidValues.AlarmDisarmOperator:
                    return WebAPILogObjectReferenceType.AlarmDisarmOperator;
                case ElementGuidValues.AffectedObject:
                    return WebAPILogObjectReferenceType.AffectedObject;
                case ElementGuidValues.Area:
                    return WebAPILogObjectReferenceType.Area;
                case ElementGuidValues.OperatorGroup:
                    return WebAPILogObjectReferenceType.OperatorGroup;
                case ElementGuidValues.Task:
                    return WebAPILogObjectReferenceType.Task;
                // Example: an ElementGuidValues value with no case here, such as an undefined
                // integer cast to the enum, throws with paramName elementType and that value, the
                // same way the other overload does.
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }
    }
}
