/*
 * Registers lists for only three types: poller control points, localities and locality
 * connections. It maps OIDs and runtime types onto those three keys for the base handler.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using PollerClientCommunication = Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class PLObjectListHandler : BaseObjectListHandler
    {
        public PLObjectListHandler()
        {
            m_Lists.Add(typeof(PollerClientCommunication.PLControlPoint), new LDObjectList<IUniLockObject>());
            m_Lists.Add(typeof(PollerClientCommunication.PLLocality), new LDObjectList<IUniLockObject>());
            m_Lists.Add(typeof(PollerClientCommunication.PLLocalityConnection), new LDObjectList<IUniLockObject>());
        }

        /// <summary>
        /// Only ControlPointV2, Locality and LocalityConnection OIDs resolve to a list; any other
        /// object type yields typeof(object), which has no list, so GetObject(oid) returns null and
        /// Remove(oid) does nothing.
        /// </summary>
        protected override Type GetTypeFromOID(long oid)
        {
            var type = UniLockOID.GetTypeFromOID(oid);

            switch (type)
            {
                case UniLockObjectType.ControlPointV2:
                    return typeof(PollerClientCommunication.PLControlPoint);
                case UniLockObjectType.Locality:
                    return typeof(PollerClientCommunication.PLLocality);
                case UniLockObjectType.LocalityConnection:
                    return typeof(PollerClientCommunication.PLLocalityConnection);
                default:
                    return typeof(object);
            }
        }

        /// <summary>
        /// Lets subclasses of the three poller types share their base's list; the first match in
        /// this order wins, and null leaves the object unstored.
        /// </summary>
        protected override Type GetSpecificType(Type type)
        {
            if (typeof(PollerClientCommunication.PLControlPoint).IsAssignableFrom(type))
            {
                return typeof(PollerClientCommunication.PLControlPoint);
            }

            if (typeof(PollerClientCommunication.PLLocality).IsAssignableFrom(type))
            {
                return typeof(PollerClientCommunication.PLLocality);
            }

            if (typeof(PollerClientCommunication.PLLocalityConnection).IsAssignableFrom(type))
            {
                return typeof(PollerClientCommunication.PLLocalityConnection);
            }

            return null;
        }
    }
}
