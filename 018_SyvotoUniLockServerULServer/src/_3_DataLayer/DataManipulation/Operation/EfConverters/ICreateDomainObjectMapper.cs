/*
 * Contract for building a new domain object from one entity object; its generic parameters are
 * variant.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    internal interface ICreateDomainObjectMapper<out TDomainObject, in TEntityObject>
    {
        TDomainObject MapToDomainObject(TEntityObject entityObject);
    }
}
