/*
 * Registers five live-data lists for the base handler and supplies its two type mappings. One maps
 * the object type carried in an OID to a registered key. The other maps a runtime type to the
 * registered class or interface it derives from or implements.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class LDObjectListHandler : BaseObjectListHandler
    {
        public LDObjectListHandler()
        {
            m_Lists.Add(typeof(LDControlPoint), new LDObjectList<IUniLockObject>());
            m_Lists.Add(typeof(ILocalityLiveData), new LDObjectList<IUniLockObject>());
            m_Lists.Add(typeof(ILocalityConnectionLiveData), new LDObjectList<IUniLockObject>());
            m_Lists.Add(typeof(LDPerson), new LDObjectList<IUniLockObject>());
            m_Lists.Add(typeof(dbDASGroup), new LDObjectList<IUniLockObject>());
        }

        /// <summary>
        /// Example: an OID whose type is Person maps to LDPerson, so GetObject(oid) searches the
        /// person list; any other object type gives typeof(object), which has no list, so such
        /// lookups return null and removes do nothing.
        /// </summary>
        protected override Type GetTypeFromOID(long oid)
        {
            var type = UniLockOID.GetTypeFromOID(oid);

            switch (type)
            {
                case UniLockObjectType.ControlPointV2:
                    return typeof(LDControlPoint);
                case UniLockObjectType.Locality:
                    return typeof(ILocalityLiveData);
                case UniLockObjectType.LocalityConnection:
                    return typeof(ILocalityConnectionLiveData);
                case UniLockObjectType.Person:
                    return typeof(LDPerson);
                case UniLockObjectType.DasGroup:
                    return typeof(dbDASGroup);
                default:
                    return typeof(object);
            }
        }

        /// <summary>
        /// Checks run in this order and the first match wins, so a type that fits several keys goes
        /// to the earliest one; null means the object belongs to no list here.
        /// </summary>
        protected override Type GetSpecificType(Type type)
        {
            if (typeof(LDControlPoint).IsAssignableFrom(type))
            {
                return typeof(LDControlPoint);
            }

            if (typeof(ILocalityLiveData).IsAssignableFrom(type))
            {
                return typeof(ILocalityLiveData);
            }

            if (typeof(ILocalityConnectionLiveData).IsAssignableFrom(type))
            {
                return typeof(ILocalityConnectionLiveData);
            }

            if (typeof(LDPerson).IsAssignableFrom(type))
            {
                return typeof(LDPerson);
            }

            if (typeof(dbDASGroup).IsAssignableFrom(type))
            {
                return typeof(dbDASGroup);
            }

            return null;
        }
    }
}
