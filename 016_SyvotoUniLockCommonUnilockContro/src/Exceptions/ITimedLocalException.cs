/*
 * Contract for one timed period: SetPeriod loads a dbException and reports success, and
 * ToDBException reads it back. PeriodAdded and PeriodRemoved carry a TimedLocalException, while
 * PeriodChanged carries nothing.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.UnilockControls.Exceptions {
    public interface ITimedLocalException {
        event Action<TimedLocalException> PeriodAdded;
        event Action<TimedLocalException> PeriodRemoved;
        event Action PeriodChanged;

        bool SetPeriod(dbException exceptionPeriod);
        dbException ToDBException();

        void SetEnableStateAddButton(bool enabled);
        void SetEnableStateRemoveButton(bool enabled);
    }
}
