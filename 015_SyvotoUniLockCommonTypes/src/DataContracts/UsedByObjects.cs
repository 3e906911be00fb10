/*
 * Records, per object type, the ids and names of objects that use something, and reports whether
 * any were recorded. Each UniLockObjectType maps to one dbOIDDictionary whose Elements hold
 * id-name pairs. AddObject creates a type's dictionary on first use, AddObjects replaces it
 * outright, and GetObjects hands back an empty one for types never added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class UsedByObjects
    {
        /// <summary>
        /// The only state; as a data member, the recorded pairs travel with the object when it is
        /// serialized.
        /// </summary>
        [DataMember]
        private Dictionary<UniLockObjectType, dbOIDDictionary> m_OidDictionaries;

        public UsedByObjects()
        {
            m_OidDictionaries = new Dictionary<UniLockObjectType, dbOIDDictionary>();
        }

        public void AddObject(UniLockObjectType objectType, long oid, String name)
        {
            if (!m_OidDictionaries.ContainsKey(objectType))
                m_OidDictionaries[objectType] = new dbOIDDictionary();

            m_OidDictionaries[objectType].Elements.Add(oid, name);
        }

        public void AddObjects(UniLockObjectType objectType, dbOIDDictionary objects)
        {
            // Stores the given instance, discarding any dictionary already held for that type.
            m_OidDictionaries[objectType] = objects;
        }

        public dbOIDDictionary GetObjects(UniLockObjectType objectType)
        {
            // For an unknown type the new empty instance is not stored, so adding to it changes
            // nothing here.
            if (!m_OidDictionaries.ContainsKey(objectType))
                return new dbOIDDictionary();

            return m_OidDictionaries[objectType];
        }

        public Boolean Any()
        {
            return m_OidDictionaries.Values.Any(oidDictionary => oidDictionary.Elements.Any());
        }

        public Boolean Any(Func<KeyValuePair<long, string>, bool> predicate)
        {
            // True as soon as any pair in any type's dictionary satisfies predicate.
            return m_OidDictionaries.Values.Any(oidDictionary => oidDictionary.Elements.Any(predicate));
        }
    }
}
