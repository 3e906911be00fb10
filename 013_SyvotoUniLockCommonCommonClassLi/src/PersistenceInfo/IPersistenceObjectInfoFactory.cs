/*
 * Overloads that build an IPersistenceObjectInfo from a type given as text or as
 * UniLockObjectType, from a typed or domain object, from an object id, or from nothing.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public interface IPersistenceObjectInfoFactory
    {
        IPersistenceObjectInfo Get(string objectType, string objectName);
        IPersistenceObjectInfo Get(UniLockObjectType objectType, string objectName);

        IPersistenceObjectInfo Get(IObjectType theObject);
        IPersistenceObjectInfo Get(IDomainObject theObject);

        IPersistenceObjectInfo Get(string objectType);
        /// <summary>
        /// When only the object type is passed, the grammar arguments default to Singular and
        /// Indefinite.
        /// </summary>
        IPersistenceObjectInfo Get(UniLockObjectType objectType, GrammarNouns nouns = GrammarNouns.Singular, GrammarArticle article = GrammarArticle.Indefinite);

        IPersistenceObjectInfo Get(long objectOid);

        IPersistenceObjectInfo Get();
    }
}
