/*
 * Translates a timetable exception's function between the domain's ExceptionFunctionTimetable and
 * the entity's three columns: function type, function value and other timetable OID.
 * MapToDomainObject reads those columns into a function object, and MapToEntityObject writes a
 * function back into them. Stored values that are unknown or incomplete fall back to ConstantOff.
 * Both public methods hide the base class members with `new`, so a call made through an
 * ExceptionFunctionMapper reference reaches the base versions instead.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables
{
    internal class TimetableExceptionFunctionMapper : ExceptionFunctionMapper, ITimetableExceptionFunctionMapper
    {
        public new void MapToDomainObject(TimetableException domainObject, efTimetableExceptions entityObject)
        {
            if (domainObject != null && entityObject != null)
            {
                domainObject.Function = ToDomainExceptionFunction(entityObject);
            }
        }

        public new void MapToEntityObject(TimetableException domainObject, efTimetableExceptions entityObject)
        {
            // A function that is not an ExceptionFunctionTimetable turns into null through `as`,
            // and the entity's function columns are then left unchanged.
            var function = (domainObject?.Function as ExceptionFunctionTimetable);
            if (function != null && entityObject != null)
            {
                var entityFunction = ToEntityExceptionFunction(function);
                entityObject.FunctionType = entityFunction.Type;
                entityObject.FunctionValue = entityFunction.Value;
                // A missing OtherOid stays null, so only UseOtherTimetable rows get a timetable
                // reference.
                entityObject.OtherTimetable_OID = entityFunction.OtherOid == null ? null : entityFunction.OtherOid.Value;
            }
        }

        private static ExceptionFunctionTimetable ToDomainExceptionFunction(efTimetableExceptions entityObject)
        {
            if (entityObject != null)
            {
                // Rejects nulls and numbers outside TimetableFunction, so a stored type that
                // matches no enum member becomes ConstantOff.
                if (entityObject.FunctionType.HasValue && System.Enum.IsDefined(typeof(TimetableFunction), entityObject.FunctionType))
                {
                    switch ((TimetableFunction) entityObject.FunctionType.Value)
                    {
                        case TimetableFunction.ConstantOn:
                            return ExceptionFunctionTimetable.ConstantOn;
                        case TimetableFunction.UseOtherTimetable:
                            // A UseOtherTimetable row without a referenced OID cannot be resolved,
                            // so it breaks out of the switch and returns ConstantOff at the end.
                            if (entityObject.OtherTimetable_OID.HasValue)
                            {
                                return ExceptionFunctionTimetable.UseOtherTimetable(entityObject.OtherTimetable_OID.Value);
                            }
                            break;
                        case TimetableFunction.UseSpecialDayCalendar:
                            // A missing value defaults to AllDayType, and a present value is cast
                            // to CalendarPeriodType without any range check.
                            return entityObject.FunctionValue.HasValue ? ExceptionFunctionTimetable.UseSpecialDayCalendar((CalendarPeriodType) entityObject.FunctionValue.Value) : ExceptionFunctionTimetable.UseSpecialDayCalendar(CalendarPeriodType.AllDayType);
                        case TimetableFunction.ConstantOff:
                        default:
                            return ExceptionFunctionTimetable.ConstantOff;
                    }
                }
            }

            return ExceptionFunctionTimetable.ConstantOff;
        }

        private static efExceptionFunction ToEntityExceptionFunction(ExceptionFunctionTimetable timetableFunction)
        {
            if (timetableFunction != null)
            {
                // ConstantOff and any other function type fall through to the ConstantOff record
                // at the end of the method.
                switch (timetableFunction.FunctionType)
                {
                    case TimetableFunction.ConstantOn:
                        return new efExceptionFunction((int)TimetableFunction.ConstantOn, null, null);
                    case TimetableFunction.UseOtherTimetable:
                        // The constructor arguments are type, value and other OID. Only the OID
                        // slot is filled here, and for the special-day case below only the value
                        // slot.
                        return new efExceptionFunction((int)TimetableFunction.UseOtherTimetable, null, (int?)timetableFunction.OtherTimetableOid);
                    case TimetableFunction.UseSpecialDayCalendar:
                        return new efExceptionFunction((int)TimetableFunction.UseSpecialDayCalendar, (int?)timetableFunction.PeriodType, null);
                }
            }

            return new efExceptionFunction((int) TimetableFunction.ConstantOff, null, null);
        }

    }
}
