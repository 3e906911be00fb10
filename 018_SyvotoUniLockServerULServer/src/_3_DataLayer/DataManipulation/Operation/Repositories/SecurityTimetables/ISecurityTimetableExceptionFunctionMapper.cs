/*
 * Declares how a timetable exception's function is carried between a security timetable exception
 * row and the domain TimetableException, in each direction.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables
{
    /// <summary>
    /// Mapping between the entity and domain objects that SecurityTimetableExceptionFunctionMapper carries out.
    /// </summary>
    internal interface ISecurityTimetableExceptionFunctionMapper
    {
        /// <summary>
        /// Fills the domain object from the row; both methods take the same two arguments in the
        /// same order, so only the method name gives the direction.
        /// </summary>
        void MapToDomainObject(TimetableException domainObject, efSecurityTimetableExceptions entityObject);
        /// <summary>
        /// Writes the domain object's values into the row the caller passes and returns nothing.
        /// </summary>
        void MapToEntityObject(TimetableException domainObject, efSecurityTimetableExceptions entityObject);
    }
}
