/*
 * Stores DomainSecurityV2 records in the Security_V2 table, opening and disposing a new data
 * context from the injected factory on every call. Load and LoadAll read without change tracking
 * and convert rows with SecurityV2Mapper. Save inserts a new row, first assigning an OID if the
 * domain object has none, or, when a row with that OID exists, changes only its access code.
 * DeleteUnusedSecurityOids removes in bulk every row whose OID is missing from the given set, so
 * callers must pass every OID that is still referenced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;
using Data = Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityV2
{
    internal class SecurityV2Repository : ISecurityV2Repository
    {
        /// <summary>
        /// Provides both the data contexts and the data manipulator used to allocate new OIDs.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public SecurityV2Repository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
        }

        public UniLockDBResult Load(long encryptionOid, out DomainSecurityV2 securityAccessCode)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            securityAccessCode = null;

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // A missing row yields Error rather than a not-found code, and the out value stays
                // null.
                var securityEntity = dbContext.Security_V2.AsNoTracking()
                                                          .FirstOrDefault(sec => sec.OID == encryptionOid);

                if (securityEntity == null)
                {
                    result = UniLockDBResult.Error;
                }
                else
                {
                    var mapper = new SecurityV2Mapper();
                    securityAccessCode = mapper.MapToDomainObject(securityEntity);
                }
            }

            return result;
        }

        public UniLockDBResult LoadAll(out List<DomainSecurityV2> allSecurities)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // The list is never null; an empty table returns OK with an empty list.
            allSecurities = new List<DomainSecurityV2>();

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                var mapper = new SecurityV2Mapper();
                // The rows are materialized first, so the mapping runs in memory rather than being
                // translated into SQL.
                var securityList = dbContext.Security_V2.AsNoTracking().ToList();
                allSecurities.AddRange(securityList.Select(efSecurityV2 => mapper.MapToDomainObject(efSecurityV2)));
            }

            return result;
        }

        public UniLockDBResult Save(DomainSecurityV2 securityV2Setup)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                var mapper = new SecurityV2Mapper();
                // This query is tracked, so the AccessCode assignment in the update branch is
                // detected by SaveChanges.
                Data.efSecurity_V2 securityEntity = dbContext.Security_V2.FirstOrDefault(sec => sec.OID == securityV2Setup.OID);
                if (securityEntity == null)
                {
                    // Must run before mapping so the new entity carries the allocated OID; the OID
                    // is also written back to the caller's object.
                    EnsureValidOid(securityV2Setup);
                    securityEntity = mapper.MapToEntityObject(securityV2Setup);
                    dbContext.Security_V2.Add(securityEntity);
                }
                else
                {
                    // encryption keys are immutable, so for performance we only update the access code
                    securityEntity.AccessCode = securityV2Setup.AccessCode;
                }

                // A single SaveChanges commits either the insert or the access code update.
                dbContext.SaveChanges();
            }

            return result;
        }

        /// <summary>
        /// The batch Delete from Z.EntityFramework.Plus runs directly in the database without
        /// loading rows or calling SaveChanges; an empty set deletes every Security_V2 row.
        /// </summary>
        public void DeleteUnusedSecurityOids(HashSet<long> securityUsedOids)
        {
            using (var dbContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Remove all Security_V2 securities that are not used in any domain objects.
                dbContext.Security_V2.Where(sec => !securityUsedOids.Contains(sec.OID))
                                     .Delete();
            }
        }

        /// <summary>
        /// Only an OID of 0 is replaced; a nonzero OID is kept as given, and Save inserts the row
        /// under it.
        /// </summary>
        private void EnsureValidOid(DomainEncryptionAccessCode securityV2Setup)
        {
            if (securityV2Setup.OID == 0)
            {
                // The next OID is requested for the object's ParentType; a failure throws
                // DataException, so Save stops before anything is added or saved.
                if (!m_DatabaseProvider.GetDataManipulator().GetNextOid(out var nextOid, securityV2Setup.ParentType).IsOk)
                {
                    throw new DataException("Could not load next OID for Security_V2");
                }
                securityV2Setup.OID = nextOid;
            }
        }
    }
}
