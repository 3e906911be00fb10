/*
 * Loads, saves and prunes modem setup rows, each method opening and disposing its own data context
 * from the injected factory. Rows and domain objects are translated by the shared modem mapper.
 * Saving inserts or updates a setup and then writes its OID back onto the gateway connector. A
 * caller that later prunes with DeleteUnusedModemOids must include that OID in the used set, or
 * the row is removed.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ModemSetup
{
    public class ModemSetupRepository : IModemSetupRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public ModemSetupRepository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
        }

        public Common.Types.DataContracts.DAO.ModemSetup Load(long oid)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                efModemSetups efModem = dataContext.ModemSetups.FirstOrDefault(mod => mod.OID == oid);

                EfConverters.ModemMapper modemMapper = new EfConverters.ModemMapper();

                var result = modemMapper.MapToDomainObject(efModem);

                return result;
            }
        }
        public void Save(Common.Types.DataContracts.DAO.ModemSetup setting, GatewayConnector localityConnection)
        {

            // Nothing is written, and the connector's modem OID stays as it was, unless the
            // connector reports a modem and the setting is present and editable.
            if (localityConnection.IsModem() && setting != null && setting.Editable)
            {
                using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
                {
                    var efModem = dataContext.ModemSetups.FirstOrDefault(mod => mod.OID == setting.OID);
                    // No row with this OID means an insert. A fresh OID is drawn from the data
                    // manipulator's sequence for modem setups and written onto the setting before
                    // mapping, so the mapping below sees it.
                    if (efModem == null)
                    {
                        efModem = new efModemSetups();

                        //get new OID       
                        long newOid;
                        m_DatabaseProvider.GetDataManipulator().GetNextOid(out newOid, Common.Types.DataContracts.Enums.UniLockObjectType.ModemSetup);
                        setting.OID = newOid;

                        dataContext.ModemSetups.Add(efModem);
                    }
                    else
                    {
                        // For an existing row the stored creation time is copied onto the setting,
                        // so the setting carries it into the mapping below.
                        setting.CreatedTime = efModem.Created;
                    }

                    EfConverters.ModemMapper modemMapper = new EfConverters.ModemMapper();
                    modemMapper.MapToEntityObject(setting, efModem);

                    dataContext.SaveChanges();

                    // This is set only after SaveChanges returns; if saving throws, the connector
                    // keeps its previous OID.
                    localityConnection.ModemSetupOid = setting.OID;
                }
            }
        }

        public void DeleteUnusedModemOids(HashSet<long> usedModemSetupOids)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                var modemsToBeDeleted = dataContext.ModemSetups.Where(x => usedModemSetupOids.Contains(x.OID) == false);

                // The Z.EntityFramework.Plus batch Delete runs as one statement against the
                // database at once, without SaveChanges. An empty set therefore removes every
                // modem setup.
                modemsToBeDeleted.Delete();
            }
        }

        public List<Common.Types.DataContracts.DAO.ModemSetup> LoadAll()
        {
            List<Common.Types.DataContracts.DAO.ModemSetup> modemsSetups = new List<Common.Types.DataContracts.DAO.ModemSetup>();

            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                List<efModemSetups> efModems = dataContext.ModemSetups.ToList();

                EfConverters.ModemMapper modemMapper = new EfConverters.ModemMapper();

                foreach (var efModem in efModems)
                {
                    var result = modemMapper.MapToDomainObject(efModem);

                    // Null mapping results are skipped, so the list can hold fewer items than
                    // there are rows.
                    if (result != null)
                    {
                        modemsSetups.Add(result);
                    }
                }

                return modemsSetups;
            }
        }
    }
}
