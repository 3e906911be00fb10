/*
 * Stores the links between data exchanges and resources through DataExchangeResourceBridgeMapper.
 * Each method uses its own data context and returns OK whenever it returns, because exceptions are
 * not caught. Save only appends rows and never removes any, so replacing the stored links means
 * calling DeleteAll first and then Save. Load groups every stored link under the OID of its data
 * exchange.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange
{
    public class DataExchangeResourceBridgeRepository : IDataExchangeResourceBridgeRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IDataExchangeResourceBridgeMapper m_Mapper;

        public DataExchangeResourceBridgeRepository(IDataLayerOperationFactory databaseProvider)
        {
            this.m_DatabaseProvider = databaseProvider ?? throw new ArgumentException("IDatabaseFactory must be provided");
            m_Mapper = new DataExchangeResourceBridgeMapper();
        }

        /// <summary>
        /// All links are added and then committed in one SaveChanges. An empty list writes nothing
        /// and still returns OK.
        /// </summary>
        public UniLockDBResult Save(List<DomDataExchangeResourceBridge> mappedResources)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var resource in mappedResources)
                {
                    context.DataExchangeResourceBridge.Add(m_Mapper.MapToEntityObject(resource));
                }
                context.SaveChanges();
                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Example: rows (1,A), (1,B), (2,C) give {1: [A, B], 2: [C]}. Within a list, links keep
        /// the order in which the query returns them.
        /// </summary>
        public UniLockDBResult Load(out Dictionary<long, List<DomDataExchangeResourceBridge>> mappedResources)
        {
            mappedResources = new Dictionary<long, List<DomDataExchangeResourceBridge>>();
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var entityObj in context.DataExchangeResourceBridge)
                {
                    var domainObj = m_Mapper.MapToDomainObject(entityObj);
                    if (!mappedResources.ContainsKey(domainObj.DataExchangeOid))
                    {
                        mappedResources.Add(domainObj.DataExchangeOid, new List<DomDataExchangeResourceBridge>());
                    }
                    mappedResources[domainObj.DataExchangeOid].Add(domainObj);
                }
            }
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Loads every link into the context, marks each one for removal and deletes them all with
        /// one SaveChanges.
        /// </summary>
        public UniLockDBResult DeleteAll()
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var entityObj in context.DataExchangeResourceBridge)
                {
                    context.DataExchangeResourceBridge.Remove(entityObj);
                }
                context.SaveChanges();

                return UniLockDBResult.OK;
            }
        }
    }
}
