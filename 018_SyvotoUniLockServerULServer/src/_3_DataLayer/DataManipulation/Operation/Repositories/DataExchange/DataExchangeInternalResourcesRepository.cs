/*
 * Keeps the complete set of internal data-exchange resources, each with its long and string
 * elements. Save replaces every stored resource with the given list, and Load reads them all back
 * through DataExchangeInternalResourceMapper, which the constructor creates. Each call uses its
 * own data context. There is no exception handling, so database errors reach the caller, and any
 * result that is returned is OK.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange
{
    public class DataExchangeInternalResourcesRepository : IDataExchangeInternalResourcesRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IDataExchangeInternalResourceMapper m_Mapper;

        public DataExchangeInternalResourcesRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory throws ArgumentException.
            this.m_DatabaseProvider = databaseProvider ?? throw new ArgumentException("IDatabaseFactory must be provided");
            m_Mapper = new DataExchangeInternalResourceMapper();
        }

        /// <summary>
        /// The delete is committed on its own before any insert. If a later insert fails, the old
        /// resources are already gone and only the resources saved so far remain.
        /// </summary>
        public UniLockDBResult Save(List<DomDataExchangeResource> resources)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var entityObj in context.DataExchangeResources)
                {
                    context.DataExchangeResources.Remove(entityObj);
                }
                context.SaveChanges();

                foreach (var resource in resources)
                {
                    var entityObject = new efDataExchangeResources();
                    // The entity is added before it is mapped. SaveChanges still picks up the
                    // element entities that the mapper puts into its tracked collections.
                    context.DataExchangeResources.Add(entityObject);
                    m_Mapper.MapToEntityObject(resource, entityObject);
                    // Each resource is committed separately, so resources saved before a failure
                    // stay saved.
                    context.SaveChanges();
                }
                
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Load(out List<DomDataExchangeResource> resources)
        {
            resources = new List<DomDataExchangeResource>();
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Both element collections are included in the query because MapToDomainObject
                // reads them. AsNoTracking fits because the results are not saved back.
                foreach (var entityObj in context.DataExchangeResources
                    .Include(r => r.LongElements)
                    .Include(r => r.StringElements)
                    .AsNoTracking())
                {
                    resources.Add(m_Mapper.MapToDomainObject(entityObj));
                }
            }
            return UniLockDBResult.OK;
        }
    }
}
