/*
 * Translates a timetable exception's function between the domain object and an
 * efSecurityTimetableExceptions row, which stores it as three nullable columns: a function type
 * code, an integer value and the OID of another security timetable. Reading switches on the stored
 * type code and builds the matching ExceptionFunctionSecurityTimetable. Writing converts the
 * domain function into an efExceptionFunction helper and copies its three members onto the row. In
 * both directions, data that matches no handled case falls back to a constant Allow level, so an
 * incomplete or unknown row reads back as Allow instead of failing.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    internal class SecurityTimetableExceptionFunctionMapper : ExceptionFunctionMapper, ISecurityTimetableExceptionFunctionMapper
    {
        /// <summary>
        /// Fills the existing domain object in place from the row; nothing is created or returned.
        /// </summary>
        public void MapToDomainObject(TimetableException domainObject, efSecurityTimetableExceptions entityObject)
        {
            // A null on either side makes the call a no-op rather than an exception.
            if (domainObject != null && entityObject != null)
            {
                // Always overwrites the domain function when both objects exist, with the Allow
                // default if the row cannot be read.
                domainObject.Function = ToDomainExceptionFunction(entityObject);
            }
        }

        public void MapToEntityObject(TimetableException domainObject, efSecurityTimetableExceptions entityObject)
        {

            // The pattern match skips the write when Function is null or of another type, leaving
            // the row unchanged.
            if (domainObject?.Function is ExceptionFunctionSecurityTimetable securityTimetableFunction && 
                entityObject != null)
            {
                // All three columns are assigned together, so changing an exception to another
                // function kind replaces every column instead of keeping the row's previous
                // values.
                var exceptionType = ToEntityExceptionFunction(securityTimetableFunction);
                entityObject.FunctionType = exceptionType.Type;
                entityObject.FunctionValue = exceptionType.Value;
                entityObject.OtherSecurityTimetable_OID = exceptionType.OtherOid;
            }
        }

        /// <summary>
        /// Converts a SecurityTimetableFunction object to an ExceptionFunctionSecurityTimetable domain object
        /// </summary>
        private static ExceptionFunctionSecurityTimetable ToDomainExceptionFunction(efSecurityTimetableExceptions entityObject)
        {
            if (entityObject != null)
            {
                // IsDefined rejects type codes that are not members of SecurityTimetableFunction,
                // so an unknown code skips the switch and reads back as Allow.
                if (entityObject.FunctionType.HasValue && Enum.IsDefined(typeof(SecurityTimetableFunction), entityObject.FunctionType))
                {
                    switch ((SecurityTimetableFunction)entityObject.FunctionType.Value)
                    {
                        case SecurityTimetableFunction.ConstantValue:
                            // The value column holds the SecurityLevelType as an int; a null value
                            // breaks out of the switch to the Allow default.
                            if (entityObject.FunctionValue.HasValue)
                            {
                                return ExceptionFunctionSecurityTimetable.ConstantLevel((SecurityLevelType)entityObject.FunctionValue.Value);
                            }
                            break;
                        case SecurityTimetableFunction.OtherTimetableValue:
                            // This kind keeps the referenced timetable in the OID column, not in
                            // the value column.
                            if (entityObject.OtherSecurityTimetable_OID.HasValue)
                            {
                                return ExceptionFunctionSecurityTimetable.UseOtherSecurityTimetable(entityObject.OtherSecurityTimetable_OID.Value);
                            }
                            break;
                        case SecurityTimetableFunction.SpecialDayCalendarValue:
                            if (entityObject.FunctionValue.HasValue)
                            {
                                return ExceptionFunctionSecurityTimetable.UseSpecialDayCalendar((CalendarPeriodType)entityObject.FunctionValue.Value);
                            }
                            // Unlike the other cases, a missing value here falls back to the
                            // LocationCode period type rather than to Allow.
                            return ExceptionFunctionSecurityTimetable.UseSpecialDayCalendar(CalendarPeriodType.LocationCode);
                    }
                }
            }

            // Set default as Allow
            return ExceptionFunctionSecurityTimetable.ConstantLevel(SecurityLevelType.Allow);
        }

        /// <summary>
        /// Converts an ExceptionFunctionSecurityTimetable domain object to a SecurityTimetableFunction object
        /// 
        /// the SecurityTimetableFunction object is shared between several entity objects, so this function returns a helper object
        /// that contains the (nullable) members that needs to be set in the entity object
        /// </summary>
        private static efExceptionFunction ToEntityExceptionFunction(ExceptionFunctionSecurityTimetable securityTimetableFunction)
        {
            // A null function is encoded the same as the Allow default below.
            if (securityTimetableFunction != null)
            {
                switch (securityTimetableFunction.FunctionType)
                {
                    // The security level goes into the value column and no OID is supplied.
                    case SecurityTimetableFunction.ConstantValue:
                        {
                            return new efExceptionFunction(
                                type: (int)SecurityTimetableFunction.ConstantValue,
                                value: (int)securityTimetableFunction.SecurityLevel);
                        }
                    case SecurityTimetableFunction.OtherTimetableValue:
                        {
                            // The referenced timetable goes into the OID slot and no value is
                            // supplied.
                            return new efExceptionFunction(
                                type: (int)SecurityTimetableFunction.OtherTimetableValue,
                                otherOid: (int)securityTimetableFunction.OtherTimetableOid);
                        }
                    // The period type shares the value column with the security level; the type
                    // code tells the two apart when reading.
                    case SecurityTimetableFunction.SpecialDayCalendarValue:
                        {
                            return new efExceptionFunction(
                                type: (int)SecurityTimetableFunction.SpecialDayCalendarValue,
                                value: (int)securityTimetableFunction.PeriodType);
                        }
                }
            }

            // set default as Allow
            return new efExceptionFunction(type: (int)SecurityTimetableFunction.ConstantValue, value: (int)SecurityLevelType.Allow);
        }
    }
}
