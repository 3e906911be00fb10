/*
 * Delays building a persistence object info until Type or Name is first read, then serves both
 * properties from that one instance.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public class PersistenceObjectInfoLazy : IPersistenceObjectInfo
    {
        /// <summary>
        /// Created in the default Lazy mode, so concurrent first reads still run the factory once,
        /// and both properties then share the built object.
        /// </summary>
        private readonly Lazy<IPersistenceObjectInfo> m_Lazy;
        
        /// <summary>
        /// Each internal constructor captures its arguments in a lambda that calls the matching
        /// PersistenceObjectInfo constructor. Being internal, these constructors are reached only
        /// from this assembly, for example through the factory.
        /// </summary>
        internal PersistenceObjectInfoLazy(string objectType, string objectName) : this(() => new PersistenceObjectInfo(objectType, objectName)) { }
        
        internal PersistenceObjectInfoLazy(UniLockObjectType objectType, string objectName) : this(() => new PersistenceObjectInfo(objectType, objectName)) { }

        internal PersistenceObjectInfoLazy(IObjectType theObject) : this(() => new PersistenceObjectInfo(theObject)) { }

        internal PersistenceObjectInfoLazy(IDomainObject theObject) : this(() => new PersistenceObjectInfo(theObject)) { }

        internal PersistenceObjectInfoLazy(string objectType) : this(() => new PersistenceObjectInfo(objectType)) { }

        internal PersistenceObjectInfoLazy(UniLockObjectType objectType, GrammarNouns nouns = GrammarNouns.Singular, GrammarArticle article = GrammarArticle.Indefinite) : this(() => new PersistenceObjectInfo(objectType, nouns, article)) { }

        internal PersistenceObjectInfoLazy(long objectOid) : this(() => new PersistenceObjectInfo(objectOid)) { }

        internal PersistenceObjectInfoLazy() : this(() => new PersistenceObjectInfo()) { }

        /// <summary>
        /// The single private constructor keeps the Lazy setup in one place for all eight entry
        /// constructors.
        /// </summary>
        private PersistenceObjectInfoLazy(Func<IPersistenceObjectInfo> factory)
        {
            this.m_Lazy = new Lazy<IPersistenceObjectInfo>(factory);
        }

        public string Type 
        {
            get { return this.m_Lazy.Value.Type; } 
        }

        public string Name
        {
            get { return this.m_Lazy.Value.Name; }
        }
    }
}
