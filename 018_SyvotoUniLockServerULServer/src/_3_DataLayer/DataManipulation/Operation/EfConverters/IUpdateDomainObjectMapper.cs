/*
 * Contract that fills an existing domain object from an entity object, returning nothing, so the
 * caller keeps its instance.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    internal interface IUpdateDomainObjectMapper<in TDomainObject, in TEntityObject>
    {
        void MapToDomainObject(TDomainObject domainObject, TEntityObject entityObject);
    }
}
