/*
 * Stores an operator session's list of active windows as a full replacement and reads it back,
 * each call using its own data context and one mapper created in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionActiveWindows
{
    internal class OperatorSessionActiveWindowsRepository : IOperatorSessionActiveWindowsRepository
    {
        private readonly Factory.IDataLayerOperationFactory m_DatabaseProvider;
        private readonly OperatorSessionActiveWindowMapper m_Mapper;
        public OperatorSessionActiveWindowsRepository(Factory.IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
            m_Mapper = new OperatorSessionActiveWindowMapper();
        }

        public void Save(long operatorSessionConfigurationOid, IEnumerable<Common.Types.DataContracts.DAO.ActiveWindow> activeWindows)
        {
            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The copied list still holds the caller's objects, so the loop changes them. Each
                // window gets this configuration's OID and its list position as priority; for
                // example, the third window gets 2. In the default unchecked context the byte cast
                // wraps, so position 256 becomes 0 again.
                var windows = activeWindows.ToList();

                for (int i = 0; i < windows.Count; i++)
                {
                    var window = windows[i];
                    window.OperatorSessionConfigurationsOID = operatorSessionConfigurationOid;
                    window.Priority = (byte) i;
                }

                // The batch Delete from Z.EntityFramework.Plus runs at once against the database,
                // before and apart from the SaveChanges that inserts the new rows.
                dc.OperatorSessionActiveWindows.Where(x => x.OperatorSessionConfiguration_OID == 
                                                 operatorSessionConfigurationOid).Delete();


                var efWindows = windows.Select(m_Mapper.MapToEntityObject).Where(x => x != null).ToList();

                dc.OperatorSessionActiveWindows.AddRange(efWindows);
                dc.SaveChanges();
            }
        }

        public IEnumerable<Common.Types.DataContracts.DAO.ActiveWindow> Load(long operatorSessionConfigurationOid)
        {
            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList before Select keeps the mapping off the database. Rows come back in the
                // order the query returns them, with no sort by priority.
                var results = dc.OperatorSessionActiveWindows.Where(x => x.OperatorSessionConfiguration_OID == 
                                                                         operatorSessionConfigurationOid).ToList().Select(m_Mapper.MapToDomainObject).ToList();

                return results;
            }
        }
    }
}
