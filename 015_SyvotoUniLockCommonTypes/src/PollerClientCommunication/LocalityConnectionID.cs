/*
 * Static helpers that derive a locality connection's object type from its OID. For the two IP
 * connection types they also derive the OID's offset from that type's base OID.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public static class LocalityConnectionID
    {
        public static UniLockObjectType GetLocalityConnectionType(long localityConnectionId)
        {
            return UniLockOID.GetTypeFromOID(localityConnectionId);
        }

        /// <summary>
        /// For CVR_14_2 and CVR_16 IP connections, localitySubID is the id minus the type's base
        /// OID and the method returns true; an id of base + 3 gives 3. The obsolete group type
        /// returns false without logging, and any other type logs a warning and returns false.
        /// localitySubID is 0 whenever the result is false.
        /// </summary>
        public static bool GetLocalityConnectionCOMPort_OBSOLETE(long localityConnectionId, out long localitySubID)
        {
            localitySubID = 0;
            UniLockObjectType localityConnectionType = GetLocalityConnectionType(localityConnectionId);
            switch (localityConnectionType)
            {
                case UniLockObjectType.TidsbestemtIPLokalitetsGruppe_OBSOLETE:
                    return false;


                case UniLockObjectType.CVR_14_2_IPLokalitetsForbindelse:
                case UniLockObjectType.CVR_16_IPLokalitetsForbindelse:
                    localitySubID = localityConnectionId - UniLockOID.GetBaseOID(localityConnectionType);
                    return true;
            }

            SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceWarning("LocalityConnectionID::GetLocalityConnectionCOMPort - illigal LocalityConnectionType value {0}", localityConnectionType);
            return false;
        }
    }
}
