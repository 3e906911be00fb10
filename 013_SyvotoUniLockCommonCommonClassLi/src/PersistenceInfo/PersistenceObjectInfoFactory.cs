/*
 * Creates persistence object info. Each Get overload passes its exact arguments either to an eager
 * object or to a wrapper that builds that same object on first use of Type or Name. A flag set at
 * construction picks the path for every call on that instance. Fast and Lazy hand out a new
 * instance on each read, and the parameterless constructor means eager. The overloads cover
 * textual or enumerated object types with a name, objects that carry their own type data, a bare
 * type, a type with grammar options, an object id, and no arguments.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public class PersistenceObjectInfoFactory : IPersistenceObjectInfoFactory
    {
        public static IPersistenceObjectInfoFactory Fast
        {
            get { return new PersistenceObjectInfoFactory(); }
        }

        public static IPersistenceObjectInfoFactory Lazy
        {
            get { return new PersistenceObjectInfoFactory(true); }
        }

        /// <summary>
        /// Read by every Get overload; it is readonly, so a factory never switches mode after
        /// construction.
        /// </summary>
        private readonly bool m_Lazy;

        public PersistenceObjectInfoFactory() : this(false) { }

        public PersistenceObjectInfoFactory(bool lazy)
        {
            this.m_Lazy = lazy;
        }

        public IPersistenceObjectInfo Get(string objectType, string objectName)
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy(objectType, objectName);
            }
            else
            {
                return new PersistenceObjectInfo(objectType, objectName);
            }
        }

        public IPersistenceObjectInfo Get(UniLockObjectType objectType, string objectName)
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy(objectType, objectName);
            }
            else
            {
                return new PersistenceObjectInfo(objectType, objectName);
            }
        }

        public IPersistenceObjectInfo Get(IObjectType theObject)
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy(theObject);
            }
            else
            {
                return new PersistenceObjectInfo(theObject);
            }
        }

        public IPersistenceObjectInfo Get(IDomainObject theObject)
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy(theObject);
            }
            else
            {
                return new PersistenceObjectInfo(theObject);
            }
        }

        public IPersistenceObjectInfo Get(string objectType)
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy(objectType);
            }
            else
            {
                return new PersistenceObjectInfo(objectType);
            }
        }

        /// <summary>
        /// Omitted nouns and article arrive as Singular and Indefinite and are passed on
        /// explicitly, so both paths receive the same values.
        /// </summary>
        public IPersistenceObjectInfo Get(UniLockObjectType objectType, GrammarNouns nouns = GrammarNouns.Singular, GrammarArticle article = GrammarArticle.Indefinite)
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy(objectType, nouns, article);
            }
            else
            {
                return new PersistenceObjectInfo(objectType, nouns, article);
            }
        }

        /// <summary>
        /// An enum variable does not convert implicitly to long, so Get with a single
        /// UniLockObjectType reaches the grammar overload rather than this one.
        /// </summary>
        public IPersistenceObjectInfo Get(long objectOid)
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy(objectOid);
            }
            else
            {
                return new PersistenceObjectInfo(objectOid);
            }
        }

        /// <summary>
        /// With no arguments, both paths build the object from its parameterless constructor; the
        /// lazy path does so only when the object is first read.
        /// </summary>
        public IPersistenceObjectInfo Get()
        {
            if (this.m_Lazy)
            {
                return new PersistenceObjectInfoLazy();
            }
            else
            {
                return new PersistenceObjectInfo();
            }
        }
    }
}
