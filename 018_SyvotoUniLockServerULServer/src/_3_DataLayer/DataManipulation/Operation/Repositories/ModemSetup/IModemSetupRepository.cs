/*
 * Repository contract for modem setups that returns data directly instead of through out
 * parameters. Save also takes the related GatewayConnector, and cleanup takes a set of used oids.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ModemSetup
{
   public interface IModemSetupRepository
    {
        Common.Types.DataContracts.DAO.ModemSetup Load(long oid);
        void Save(Common.Types.DataContracts.DAO.ModemSetup setting, GatewayConnector localityConnection);
        void DeleteUnusedModemOids(HashSet<long> usedModemSetupOids);
        List<Common.Types.DataContracts.DAO.ModemSetup> LoadAll();
    }
}
