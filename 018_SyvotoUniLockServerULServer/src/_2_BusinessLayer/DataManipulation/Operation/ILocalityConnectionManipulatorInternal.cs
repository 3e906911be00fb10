using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// The server-only part of the locality connection manipulator: saves and loads that run inside
    /// the caller's transaction, used while a locality is saved or loaded.
    /// </summary>
    public interface ILocalityConnectionManipulatorInternal
    {
        long SaveInternal(dbLokalitetsForbindelse connection, dbModemOpsaetning modemSetup, dbSecurityV2 security);

        long SaveInternal(dbLokalitetsForbindelse connection);

        void LoadInternal(long oid, out dbLokalitetsForbindelse localityConnection);
    }
}
