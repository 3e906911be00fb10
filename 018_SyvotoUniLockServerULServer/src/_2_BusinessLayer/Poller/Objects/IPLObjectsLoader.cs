/*
 * Looks up control units and localities by long OID or by the 16-bit LID, each returning a bool
 * with the result through out parameters. One variant resolves a control unit and its locality
 * together.
 */
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface IPLObjectsLoader
    {
        bool GetPLControlUnit(long oid, out PLControlPoint controlPoint);
        bool GetPLControlUnitFromLID(ushort lid, out PLControlPoint controlPoint);
        bool GetPLControlUnitAndLocalityFromLID(ushort lid, out PLControlPoint controlPoint, out PLLocality locality);
        bool GetPLLocality(long oid, out PLLocality locality);
    }
}
