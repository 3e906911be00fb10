/*
 * Contract for the panel holding an exception's periods. It takes periods from a
 * TimetableException, which reports success, or from a dbException list, and returns them through
 * GetExceptionPeriods. It follows the owner's active, shared and enabled states, and
 * SaveInitialState sets the baseline for HasObjectChanged. Resized passes the concrete
 * ExceptionPeriodsPanel.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.Common.UnilockControls.Exceptions {

    public interface IExceptionPeriodsPanel {
        bool SetExceptionPeriods(TimetableException fullException);
        void SetExceptionPeriods(IEnumerable<dbException> exceptionList);
        IEnumerable<dbException> GetExceptionPeriods();
        void EraseException();
        bool HasValidTimes();
        void SetSharedExceptions(Dictionary<long, dbSharedExceptionPeriod> allSharedExceptions);
        void SetControlsEnableStatus(bool enabled);
        void SetActive(bool active);
        void SetShared(bool shared);
        void SetTimeEnableStatus();
        void SaveInitialState();
        bool HasObjectChanged();
        PeriodStatus GetExceptionImageStatus();

        event Action<ExceptionPeriodsPanel> Resized;

        event Action ExceptionPeriodChanged;
    }
}
