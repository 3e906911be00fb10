/*
 * Exposes a flag for whether a special-day calendar is used, together with that calendar's OID.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    public interface ISpecialDayCalendarSetup
    {
        #region Properties

        bool UseSpecialDayCalendar { get; set; }

        long SpecialDayCalendarOid { get; set; }

        #endregion Properties
    }
}
