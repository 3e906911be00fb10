/*
 * Describes an exception function by another timetable's OID, its period type and a long function
 * type. The generic form exposes that type typed, covariantly.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
  public interface IExceptionFunction
  {
    long OtherTimetableOid { get; }
    CalendarPeriodType PeriodType { get; }

    long GetFunctionType();

    bool IsSame(IExceptionFunction other);
  }

  public interface IExceptionFunction<out TFunctionType> : IExceptionFunction
  {
    TFunctionType FunctionType { get; }
  }
}
