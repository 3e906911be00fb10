/*
 * Persists web API setup records keyed by Guid. Each operation opens and disposes its own data
 * context from the factory and converts rows with WebAPISetupMapper. Save updates a matching row
 * or inserts a new one. Load also writes to the database: when no row is found, it creates a
 * default row and saves it before returning it.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.WebAPI
{
    internal class WebAPISetupRepository : IWebAPISetupRepository 
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly WebAPISetupMapper m_Mapper;

        public WebAPISetupRepository(IDataLayerOperationFactory databaseProvider)
        {
            // The factory is required because every operation gets its context from it, so a null
            // factory fails here at construction instead of on first use.
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentNullException(nameof(databaseProvider));
            m_Mapper = new WebAPISetupMapper();
        }

        public void Delete(Guid id)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // When no row has this Guid, nothing is removed and SaveChanges is not called.
                var serverSetting = context.WebAPISetup.FirstOrDefault(x => x.Guid == id);
                if (serverSetting != null)
                {
                    context.WebAPISetup.Remove(serverSetting);
                    context.SaveChanges();
                }
            }
        }

        public void Save(WebApiSetup setup)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var serverSetting = context.WebAPISetup.FirstOrDefault(x => x.Guid == setup.Guid);

                if (serverSetting == null)
                {
                    // The new row starts with generated defaults, including a fresh Guid. Whether
                    // the setup's Guid then replaces it depends on MapToEntityObject.
                    serverSetting = InitEfWebAPISetup();
                    context.WebAPISetup.Add(serverSetting);
                }

                m_Mapper.MapToEntityObject(serverSetting, setup);
                context.SaveChanges();
            }
        }

        public WebApiSetup Load(Guid? id = null)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                efWebAPISetup serverSetting;

                if (id.HasValue)
                {
                    serverSetting = context.WebAPISetup.FirstOrDefault(x => x.Guid == id.Value);
                }

                else
                {
                    // Without an id, this takes the first row the query returns. There is no
                    // ordering, so which row comes back is not fixed when several exist.
                    serverSetting = context.WebAPISetup.FirstOrDefault();
                }

                if (serverSetting == null)
                {
                    serverSetting = InitEfWebAPISetup();
                    // The default row takes the requested Guid, so a later Load with the same id
                    // finds this row instead of creating another one.
                    if (id.HasValue)
                    {
                        serverSetting.Guid = id.Value;
                    }
                    context.WebAPISetup.Add(serverSetting);
                    context.SaveChanges();
                }

                var domainSetting = m_Mapper.MapToDomainObject(serverSetting);
                return domainSetting;
            }
        }

        private efWebAPISetup InitEfWebAPISetup()
        {
            // These are the defaults for a new record: port 9251, server not started, request
            // logging on with a rolling period of 30, no manual shutdown, and empty certificate
            // fields.
            return new efWebAPISetup()
            {
                Guid = Guid.NewGuid(),
                Port = 9251,
                StartServer = false,
                LogRequest = true,
                LogRollingPeriod = 30,
                ManualShutdown = false,
                CertificateName = string.Empty,
                CertificateThumbprint = string.Empty
            };
        }
    }
}
