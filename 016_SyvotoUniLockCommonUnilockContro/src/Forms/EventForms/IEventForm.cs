/*
 * Form contract for events of type T: Populate loads period types and events, and SendEvents hands
 * back a list.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;


namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms {

    public interface IEventForm<T> {
        event Action<List<T>> SendEvents;
        void Populate(List<SpecialDayCalendarPeriodType> periodTypes, List<T> events, byte maxEventCount = 0);
    }
}
