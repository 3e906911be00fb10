/*
 * Chooses the created and changed timestamps written to an entity from the domain history object's
 * CreatedTime, using local time for the current moment.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    internal class HistoryMapper : IHistoryMapper
    {
        /// <summary>
        /// A CreatedTime later than MinValueDB is kept. Otherwise the object counts as new and is
        /// stamped with DateTime.Now.
        /// </summary>
        public DateTime GetEntityObjectCreated(DomainBaseHistory domainObject)
        {
            return domainObject.CreatedTime > DatetimeExtensions.MinValueDB ? domainObject.CreatedTime : DateTime.Now;
        }

        /// <summary>
        /// Only an object that already has a creation time gets DateTime.Now as changed time; a new
        /// object gets MinValueDB.
        /// </summary>
        public DateTime GetEntityObjectChanged(DomainBaseHistory domainObject)
        {
            return domainObject.CreatedTime > DatetimeExtensions.MinValueDB ? DateTime.Now : DatetimeExtensions.MinValueDB;
        }
    }
}
