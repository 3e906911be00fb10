/*
 * Declares the two-way conversion between a special-day calendar period row and the domain
 * SpecialDayCalendarPeriod.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars
{
    /// <summary>
    /// Mapping between the entity and domain objects that SpecialDayCalendarPeriodMapper carries out.
    /// </summary>
    internal interface ISpecialDayCalendarPeriodMapper
    {
        /// <summary>
        /// Returns a domain period read from the given row.
        /// </summary>
        SpecialDayCalendarPeriod MapToDomainObject(efSpecialDayCalendarPeriods entityObject);
        /// <summary>
        /// Returns an entity instead of filling one, unlike ISpecialDayCalendarMapper, which writes
        /// into a row the caller passes.
        /// </summary>
        efSpecialDayCalendarPeriods MapToEntityObject(SpecialDayCalendarPeriod domainObject);
    }
}
