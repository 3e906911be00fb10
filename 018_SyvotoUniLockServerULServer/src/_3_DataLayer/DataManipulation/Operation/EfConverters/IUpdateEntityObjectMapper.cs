/*
 * Contract that fills an existing entity object from a domain object, returning nothing, so the
 * caller keeps its instance.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    internal interface IUpdateEntityObjectMapper<in TDomainObject, in TEntityObject>
    {
        void MapToEntityObject(TDomainObject domainObject, TEntityObject entityObject);
    }
}
