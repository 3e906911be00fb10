/*
 * Carries a display type text and an object name for persistence messages. Every constructor
 * chains down to the (string, string) one. The enum-based ones turn the object type into a
 * singular, indefinite-article noun phrase through UniLockFormatUtils, and several leave Name
 * empty.
 */
using System;
using System.ServiceModel;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public class PersistenceObjectInfo : IPersistenceObjectInfo
    {
        internal PersistenceObjectInfo(string objectType, string objectName)
        {
            Type = objectType;
            Name = objectName;
        }

        internal PersistenceObjectInfo(UniLockObjectType objectType, string objectName)
            : this(UniLockFormatUtils.ObjectNameFromType(objectType, GrammarNouns.Singular, GrammarArticle.Indefinite), objectName)
        {
        }

        /// <summary>
        /// Uses only the object type, so Name is empty.
        /// </summary>
        internal PersistenceObjectInfo(IObjectType theObject)
            : this(theObject.ObjectType, GrammarNouns.Singular, GrammarArticle.Indefinite)
        {
        }

        /// <summary>
        /// For an operator the login name is recorded instead of ObjectName.
        /// </summary>
        internal PersistenceObjectInfo(IDomainObject theObject)
            : this(theObject.ObjectType, theObject is DomOperator ? ((DomOperator)theObject).LoginName : theObject.ObjectName)
        {
        }

        internal PersistenceObjectInfo(string objectType)
            : this(objectType, string.Empty)
        {
        }

        internal PersistenceObjectInfo(UniLockObjectType objectType, GrammarNouns nouns = GrammarNouns.Singular, GrammarArticle article = GrammarArticle.Indefinite)
            : this(UniLockFormatUtils.ObjectNameFromType(objectType, nouns, article), string.Empty)
        {
        }

        /// <summary>
        /// The type is derived from the OID's range, and Name stays empty.
        /// </summary>
        internal PersistenceObjectInfo(long objectOid)
            : this(UniLockOID.GetTypeFromOID(objectOid), GrammarNouns.Singular, GrammarArticle.Indefinite)
        {
        }

        /// <summary>
        /// Both Type and Name end up as empty strings.
        /// </summary>
        internal PersistenceObjectInfo()
            : this(string.Empty, string.Empty)
        {
        }

        public string Type { get; private set; }

        public string Name { get; private set; }
    }
}
