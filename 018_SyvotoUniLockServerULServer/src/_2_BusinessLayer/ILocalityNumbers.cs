/*
 * Looks up a byte object number for an object within a locality or control point. Numbers are
 * removed by locality, by control point and table, or by table alone.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer
{
    public interface ILocalityNumbers
    {
        bool FindLS10ObjectNumber(UniLockObjectType objectType, long localityOrControlPointOID, long objectOID,  out byte objectNumber);

        void RemoveLocality(long localityOrControlPointOid);

        void RemoveLocalityNumber(long controlPointOid, long tableOid);

        void RemoveLocalityNumber(long tableOid);
    }
}
