/*
 * Contract for writing a domain object's values into an existing, caller-supplied entity object
 * instead of returning a new one.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    interface IUpdateEntityObjectMapperr<in TDomainObject, in TEntityObject> 
    {
        void MapToEntityObject(
            TEntityObject entityObject,
            TDomainObject domainObject);
    }
}
