/*
 * Holds the server's layer factories, passed in through the constructor, and exposes the business
 * manager, database connection provider and data repository by asking those factories on every
 * property read. It also records the host and domain name once, at construction, as the server
 * status.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._0_ServerController
{
    public class ServerComponentsContainer : IServerComponentsContainer
    {
        private readonly IDataLayerFactory m_DataLayerFactory;
        private readonly IBusinessLayerFactory m_BusinesslayerFactory;

        private readonly ServerStatusType m_ServerStatus;

        public ServerComponentsContainer(IDataLayerFactory dataLayerFactory, IBusinessLayerFactory bizLayerFactory, IServiceLayerFactory serviceLayer)
        {
            ServiceLayer = serviceLayer; 
            m_DataLayerFactory = dataLayerFactory;
            m_BusinesslayerFactory = bizLayerFactory;
            
            // Host and domain name are read only here, so ServerStatus keeps returning this
            // snapshot even if the machine's names change later.
            m_ServerStatus = new ServerStatusType
                {
                    Hostname = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().HostName,
                    DomainName = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName
                };
        }

        public IServiceLayerFactory ServiceLayer { get; private set; }
        public IBusinessLayerFactory BizLayerFactory { get { return m_BusinesslayerFactory; } }
        /// <summary>
        /// Each read asks the factory again, so whether callers share one manager depends on the
        /// factory, not on this class.
        /// </summary>
        public IBusinessLayerManager BizManager { get { return m_BusinesslayerFactory.GetBusinessLayerManager(); } }
        public IDatabaseConnectionProvider DatabaseConnectionProvider { get { return m_DataLayerFactory.GetDatabaseConncetionProvider(); } }
        /// <summary>
        /// Resolves the operation factory and then its data manipulator on every read.
        /// </summary>
        public IDataRepository DataRepository { get { return m_DataLayerFactory.GetOperationFactory().GetDataManipulator(); } }

        public ServerStatusType ServerStatus { get { return m_ServerStatus; } }
    }
}
