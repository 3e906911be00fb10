using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that LanguageSetupMapper carries out.
    /// </summary>
    internal interface ILanguageSetupMapper
    {
        DomLanguage MapToDomainObject(efLanguages entityObject);
        void MapToEntityObject(DomLanguage domainObject, efLanguages entityObject);
    }
}
