/*
 * Contract for both directions of web API setup mapping: a new domain object is returned, but an
 * existing entity object is filled.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    internal interface IWebAPISetupMapper
    {
        WebApiSetup MapToDomainObject(efWebAPISetup entityObject);
        /// <summary>
        /// The entity object comes first here, the reverse of the parameter order in the generic
        /// update mapper.
        /// </summary>
        void MapToEntityObject(efWebAPISetup entityObject, WebApiSetup domainObject);
    }
}
