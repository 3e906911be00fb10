/*
 * Stores and reads operator session configurations, using a fresh data context for each call and
 * the mapper for conversion in both directions. Save looks up an existing row or adds one with the
 * next free OID, lets the mapper copy the fields onto it and commits. The load methods each pick
 * one row by a different criterion and map it, yielding null when no row matches.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations
{
    internal class OperatorSessionConfigurationRepository : IOperatorSessionConfigurationRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly OperatorSessionConfigurationMapper m_Mapper;

        public OperatorSessionConfigurationRepository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
            // The mapper has no fields, so one instance serves every call of this repository.
            m_Mapper = new OperatorSessionConfigurationMapper();

        }

        #region Implementation of IOperatorSessionConfigurationRepository

        /// <summary>
        /// An existing row is found by OID first, then by membership Guid and computer name;
        /// otherwise a new row is created.
        /// </summary>
        public UniLockDBResult Save(OperatorSessionConfiguration sessionConfiguration)
        {
            // sessionConfiguration must be non-null, because its OID is read before any check.
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                efOperatorSessionConfigurations entityObj = null;

                // OID 0 means the configuration has not been stored yet, so only the Guid-and-name
                // lookup below is tried.
                if (sessionConfiguration.OID != 0)
                {
                    entityObj = context.OperatorSessionConfigurations.FirstOrDefault(x => x.OID == sessionConfiguration.OID);
                }
                if (entityObj == null)
                {
                    if (sessionConfiguration.OperatorGroupMembershipGuid.HasValue)
                    {
                        // The name is normalized exactly as the mapper stores it, so a name saved
                        // with trailing spaces still matches.
                        var pcName = sessionConfiguration.PCName?.TrimEnd(' ') ?? string.Empty;
                        entityObj = context.OperatorSessionConfigurations.FirstOrDefault(x => x.OperatorGroupMembership_Guid == sessionConfiguration.OperatorGroupMembershipGuid.Value && x.PCName == pcName);
                    }
                }
                if (entityObj == null)
                {
                    long newId;
                    // The new OID is one past the current maximum, e.g. an existing maximum of 5
                    // gives 6. On an empty table it starts at the base OID for this object type.
                    if (context.OperatorSessionConfigurations.Any())
                    {
                        newId = context.OperatorSessionConfigurations.Select(o => o.OID).Max() + 1;
                    }
                    else
                    {
                        newId = UniLockOID.GetBaseOID(UniLockObjectType.OperatorSessionConfiguration);
                    }

                    entityObj = new efOperatorSessionConfigurations()
                                {
                                    OID = newId
                                };
                    context.OperatorSessionConfigurations.Add(entityObj);
                }
                // This runs after the row is found or added, so SaveChanges writes the mapped
                // values. For a new row the domain OID is 0, so the mapper also copies newId back
                // into sessionConfiguration.
                m_Mapper.MapToEntityObject(sessionConfiguration, entityObj);
                context.SaveChanges();
            }

            // Only OK is returned here; any exception from the context propagates to the caller.
            return UniLockDBResult.OK;
        }

        public OperatorSessionConfiguration Load(long oid)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // This is null when no row has this OID, and the mapper then returns null.
                var principalsByBS = context.OperatorSessionConfigurations.FirstOrDefault(x => x.OID == oid);

                var res = m_Mapper.MapToDomainObject(principalsByBS);

                return res;
            }
        }

        public OperatorSessionConfiguration LoadAccessStaticstics()
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Picks the first row whose program number is 131, with no filter on membership or
                // computer name.
                var principalsByBS = context.OperatorSessionConfigurations.FirstOrDefault(x => x.ProgramNumber == 131);

                var res = m_Mapper.MapToDomainObject(principalsByBS);

                return res;
            }
        }

        public OperatorSessionConfiguration LoadByOperatorGroupMembership(Guid? membershipGuid, dbSessionInfo sessionInfo)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Matches both the membership Guid and the computer name, so each workstation
                // keeps its own configuration for the same membership; without a membership the
                // program number keeps the statistics client's configuration apart.
                var principalsByBS = context.OperatorSessionConfigurations.FirstOrDefault(x => x.OperatorGroupMembership_Guid == membershipGuid
                                                                                                && x.PCName == sessionInfo.ComputerName
                                                                                                && (membershipGuid.HasValue || x.ProgramNumber == (short)sessionInfo.ClientType));

                var res = m_Mapper.MapToDomainObject(principalsByBS);

                return res;
            }
        }

        #endregion
    }
}
