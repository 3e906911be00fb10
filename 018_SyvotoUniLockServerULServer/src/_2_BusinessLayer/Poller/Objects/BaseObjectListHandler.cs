/*
 * Keeps one object list per registered type and routes adds, removes, lookups and clears to the
 * list picked by an object's runtime type or by the type its OID maps to. Subclass constructors
 * fill m_Lists and supply the two abstract mappings. GetList first tries an exact key and then the
 * key returned by GetSpecificType, so a derived or implementing type is routed to its registered
 * base list. Objects whose type maps to no list are ignored by Add and Remove, and lookups for
 * them return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public abstract class BaseObjectListHandler
    {
        /// <summary>
        /// Keyed by the registered class or interface, and each value holds objects by OID. Clear
        /// assumes every value is non-null.
        /// </summary>
        protected readonly Dictionary<Type, LDObjectList<IUniLockObject>> m_Lists;

        /// <summary>
        /// Maps an OID to a registered key; a type with no list makes OID-based removes do nothing
        /// and lookups return null.
        /// </summary>
        protected abstract Type GetTypeFromOID(long oid);

        /// <summary>
        /// Maps a runtime type to the registered key it belongs under, or to null when none
        /// applies.
        /// </summary>
        protected abstract Type GetSpecificType(Type type);


        protected BaseObjectListHandler()
        {
            m_Lists = new Dictionary<Type, LDObjectList<IUniLockObject>>();
        }

        public IEnumerable<IUniLockObject> GetAsEnumerable<T>()
            where T : IUniLockObject
        {
            // Returns null when T maps to no registered list.
            return GetList(typeof(T)).Value;
        }

        public Dictionary<long, IUniLockObject> GetAsDictionary<T>()
            where T : IUniLockObject
        {
            return GetList(typeof(T)).Value.GetAsDictionary();
        }

        public void Add(IUniLockObject data)
        {
            if (null != data)
            {
                var list = GetList(data.GetType()).Value;
                // The list is null when the type maps to no list, so the object is dropped without
                // error.
                list?.Add(data);
            }
        }

        public void Remove(IUniLockObject data)
        {
            if (null != data)
            {
                var list = GetList(data.GetType()).Value;
                list?.Remove(data);
            }
        }

        public void Remove(long oid)
        {
            var type = GetTypeFromOID(oid);
            var list = GetList(type);
            list.Value?.Remove(oid);
        }

        public void Clear()
        {
            foreach (var pair in m_Lists)
            {
                pair.Value.Clear();
            }
        }

        public void Clear<T>()
        {
            var list = GetList(typeof(T));
            list.Value?.Clear();
        }

        public T GetObject<T>(long oid) where T : class
        {
            // The as cast also yields null when the stored object is not a T, not only when the
            // OID is missing.
            return GetObjectFromList(oid, typeof(T)) as T;
        }

        public IUniLockObject GetObject(long oid)
        {
            var type = GetTypeFromOID(oid);

            return GetObjectFromList(oid, type);
        }

        public bool GetObject<T>(long oid, out T result) where T : class
        {
            result = GetObject<T>(oid);

            return result != null;
        }

        private IUniLockObject GetObjectFromList(long oid, Type type)
        {
            IUniLockObject obj = null;

            var list = GetList(type);
            if (list.Value != null)
            {
                obj = list.Value.GetObject(oid);
            }

            return obj;
        }

        private KeyValuePair<Type, LDObjectList<IUniLockObject>> GetList(Type t)
        {
            var kv = GetListFromSpecifiedType(t);

            // Example: an object whose class derives from a registered class misses the exact
            // lookup, GetSpecificType returns the registered base, and the second lookup finds
            // that list; if GetSpecificType returns null, no key matches and the pair's Value
            // stays null.
            if (kv.Value == null) 
            {
                var list = GetSpecificType(t);
                kv = GetListFromSpecifiedType(list);
            }

            return kv;
        }

        private KeyValuePair<Type, LDObjectList<IUniLockObject>> GetListFromSpecifiedType(Type t)
        {
            // Linear search for an exact key; with no match it returns the default pair, whose
            // null Value is what callers test.
            return m_Lists.Where(l => l.Key == t).FirstOrDefault();
        }
    }
}
