/*
 * Describes an exception to a timetable: the owning timetable's OID, a priority, a name, an active
 * flag, a period given both by OID and by begin and end times, an ExceptionPeriodsContainer and an
 * ExceptionFunction. Implementers also deep-clone to the concrete TimetableException, compare by
 * value and set a first period from two times.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System;
    using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

    public interface ITimetableException : IObjectType, IBaseType
    {
        #region Properties

        long TimeTableOid { get; set; } // The timetable that this exception belongs to

        int Priority { get; set; }

        string Name { get; set; }

        bool Active { get; set; }

        long PeriodOid { get; set; }

        DateTime PeriodBegin { get; set; }

        DateTime PeriodEnd { get; set; }

        ExceptionPeriodsContainer ExceptionContainer { get; set; }

        ExceptionFunction Function { get; set; }

        bool IsShared { get; }

        #endregion Properties

        #region Methods

        TimetableException CloneDeep();

        void SetFirstPeriod(DateTime beginTime, DateTime endTime);

        bool ValueEquals(TimetableException other);

        #endregion Methods
    }
}
