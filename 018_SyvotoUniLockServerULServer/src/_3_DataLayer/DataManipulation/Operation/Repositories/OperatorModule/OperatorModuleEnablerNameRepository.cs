/*
 * Treats the operator-module enabler name as a single stored record. Save empties the table and
 * then adds the new record, Delete removes all rows, and Load returns the first row. Each method
 * opens and disposes its own data context and commits immediately. Errors from SaveChanges are not
 * caught and reach the caller as exceptions.
 */
using System.Linq;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorModule {
    public class OperatorModuleEnablerNameRepository : IOperatorModuleEnablerNameRepository {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IOperatorModuleEnablerNameMapper m_OperatorModuleEnablerNameMapper;

        public OperatorModuleEnablerNameRepository(IDataLayerOperationFactory databaseProvider) {
            if (databaseProvider == null) {
                throw new System.ArgumentException("IDatabaseFactory must be provided");
            }

            m_DatabaseProvider = databaseProvider;
            m_OperatorModuleEnablerNameMapper = new OperatorModuleEnablerNameMapper();
        }

        public UniLockDBResult Save(DomOperatorModuleEnablerName operatorModuleEnablerName)
        {
            // Everytime we save a new operatorModuleEnablerName we delete all that are already in the database.
            Delete();

            // Delete has already committed in its own context before this one opens, so if the
            // insert fails the table stays empty.
            using (var context = m_DatabaseProvider.GetUniLockDataContext()) {
                // The mapper sets Operator_OID to 0 and replaces an unset date with the current
                // time, so the stored row never carries the domain OperatorId.
                context.OperatorModuleEnablerName.Add(m_OperatorModuleEnablerNameMapper.MapToEntityObject(operatorModuleEnablerName));
                context.SaveChanges();
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Delete()
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext()) {
                context.OperatorModuleEnablerName.RemoveRange(context.OperatorModuleEnablerName);
                context.SaveChanges();
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Load(out DomOperatorModuleEnablerName operatorModuleEnablerName)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext()) {
                var efResult = context.OperatorModuleEnablerName.FirstOrDefault();

                operatorModuleEnablerName = m_OperatorModuleEnablerNameMapper.MapToDomainObject(efResult);

                // An empty table yields a null out value and EmptyResultSet.
                return operatorModuleEnablerName == null ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
            }
        }
    }
}
