/*
 * Contract for building a new entity object from one domain object, the reverse direction.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    internal interface ICreateEntityObjectMapper<in TDomainObject, out TEntityObject>
    {
        TEntityObject MapToEntityObject(TDomainObject domainObject);
    }
}
