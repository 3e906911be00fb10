/*
 * Groups a special-day calendar record with its period types and calendar periods; every property
 * starts as an empty instance, so a new container holds no null values until a setter assigns one.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model
{
    public class SpecialDayCalendarContainer
    {
        #region Fields

        public dbSpecialdagsKalender SpecialDayCalendar { get; set; } = new dbSpecialdagsKalender();


        public List<dbPeriodeType> PeriodTypes { get; set; } = new CloneableList<dbPeriodeType>();


        public List<dbKalenderPeriode> CalendarPeriods { get; set; } = new CloneableList<dbKalenderPeriode>();
      
        #endregion
    }
}
