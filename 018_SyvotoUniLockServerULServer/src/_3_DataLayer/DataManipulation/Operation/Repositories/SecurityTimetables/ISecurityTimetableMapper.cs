/*
 * Declares the two-way conversion between a security timetable row and the domain
 * SecurityTimetable.
 */
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that SecurityTimetableMapper carries out.
    /// </summary>
    internal interface ISecurityTimetableMapper
    {
        /// <summary>
        /// Returns a domain timetable read from the given row.
        /// </summary>
        SecurityTimetable MapToDomainObject(efSecurityTimetables entityObject);
        /// <summary>
        /// Returns nothing and writes into the row the caller passes, so an existing row can be
        /// updated rather than replaced.
        /// </summary>
        void MapToEntityObject(SecurityTimetable domainObject, efSecurityTimetables entityObject);
    }
}
