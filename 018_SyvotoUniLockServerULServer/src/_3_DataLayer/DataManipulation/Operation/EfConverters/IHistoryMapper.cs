/*
 * Contract that works out the created and changed timestamps for an entity object from a domain
 * object carrying history data.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    internal interface IHistoryMapper
    {
        DateTime GetEntityObjectCreated(DomainBaseHistory domainObject);
        DateTime GetEntityObjectChanged(DomainBaseHistory domainObject);
    }
}
