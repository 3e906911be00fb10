/*
 * Supplies the operational data access objects for the SQL Server database. The data repository
 * and picture accessor are created once and cached, and the repository pulls its collaborators
 * from the Unity container on that first call. Each Entity Framework context request builds a
 * fresh context from the connection string the shared provider holds at that moment.
 */
using System.IO;
using Unity;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Picture;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory
{
    public class DataLayerOperationFactory : IDataLayerOperationFactory
    {
        private readonly IDatabaseConnectionProvider m_DatabaseConnectionProvider;

        private IDataRepository m_DataRepository;

        private IPictureAccessor m_PictureAccessor;

        public DataLayerOperationFactory(IDatabaseConnectionProvider databaseConnectionProvider)
        {
            m_DatabaseConnectionProvider = databaseConnectionProvider;
        }


        public IDataRepository GetDataManipulator()
        {
            // The Unity registrations for the four resolved interfaces must exist before the first
            // call; later calls reuse the cached instance and never resolve again.
            return m_DataRepository ?? (m_DataRepository =
                       new DataRepositoryMssql(m_DatabaseConnectionProvider
                                  , UnityConfiguration.Container.Resolve<IEffectiveAccessRightsRepository>()
                                  , UnityConfiguration.Container.Resolve<IGroupManipulator>()
                                  , UnityConfiguration.Container.Resolve<IPersonManipulator>()
                                  , UnityConfiguration.Container.Resolve<ITimetableRepository>()));
        }

        /// <summary>
        /// Returns a new context on every call, so the caller owns it and is responsible for
        /// disposing it.
        /// </summary>
        public LogDbContext GetLogDbContext()
        {
            var connectionStringBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
            connectionStringBuilder.Metadata =
                "res://*/_3_DataLayer.DataManipulation.LogDb.csdl|res://*/_3_DataLayer.DataManipulation.LogDb.ssdl|res://*/_3_DataLayer.DataManipulation.LogDb.msl";

            connectionStringBuilder.Provider = "System.Data.SqlClient";
            connectionStringBuilder.ProviderConnectionString = m_DatabaseConnectionProvider.LogDbConnectionString;

            // The check reads the provider's current value, so a connection string set later is
            // picked up by the next call. An empty or null one fails here rather than at the first
            // query.
            if (string.IsNullOrEmpty(m_DatabaseConnectionProvider.LogDbConnectionString))
            {
                throw new InvalidDataException("The connections string has not been set");
            }

            // CommandTimeout is in seconds, so each command on this context may run for up to one
            // minute.
            return new LogDbContext(connectionStringBuilder.ToString())
            {
                Database =
                {
                    CommandTimeout = 60
                }
            };
        }

        /// <summary>
        /// Built the same way as the log context, but with the UniLockData model resources and the
        /// data database connection string.
        /// </summary>
        public UniLockDataContext GetUniLockDataContext()
        {
            var connectionStringBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
            connectionStringBuilder.Metadata =
                "res://*/_3_DataLayer.DataManipulation.UniLockData.csdl|res://*/_3_DataLayer.DataManipulation.UniLockData.ssdl|res://*/_3_DataLayer.DataManipulation.UniLockData.msl";
            connectionStringBuilder.Provider = "System.Data.SqlClient";
            connectionStringBuilder.ProviderConnectionString = m_DatabaseConnectionProvider.DataDbConnectionString;

            if (string.IsNullOrEmpty(m_DatabaseConnectionProvider.DataDbConnectionString))
            {
                throw new InvalidDataException("The connections string has not been set");
            }

            return new UniLockDataContext(connectionStringBuilder.ToString())
            {
                Database =
                {
                    CommandTimeout = 60
                }
            };
        }

        public IPictureAccessor GetPictureAccessor()
        {
            return m_PictureAccessor ?? (m_PictureAccessor = new PictureAccessor());
        }
    }
}
