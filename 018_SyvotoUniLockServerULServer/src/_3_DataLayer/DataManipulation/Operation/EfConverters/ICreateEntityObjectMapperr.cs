/*
 * Contract for building a new entity object from a given domain object.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    interface ICreateEntityObjectMapperr<in TDomainObject, out TEntityObject>
    {
        TEntityObject MapToEntityObject(TDomainObject domainObject);
    }
}
