using System;
using Syvoto.General.Management.SqlServer;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    /// <summary>
    /// Reads the version of the SQL Server instance that the DataInstance registry setting names
    /// and tells whether it is older than the lowest version the server runs on.
    /// </summary>
    public class SqlServerMonitor : ISqlServerMonitor
    {
        private const string DATA_INSTANCE = "DataInstance";

        private readonly IRegistryAccessHandler m_RegistryAccessHandler;
        private readonly SqlServerVariantEnum m_MinimumVariant;

        public SqlServerMonitor(IRegistryAccessHandler registryAccessHandler, SqlServerVariantEnum minimumVariant)
        {
            m_RegistryAccessHandler = registryAccessHandler;
            m_MinimumVariant = minimumVariant;
        }

        /// <summary>
        /// Null when the instance cannot be reached or gives no version.
        /// </summary>
        public SqlServerInfoMessage GetServerInfo()
        {
            try
            {
                string dataInstance = m_RegistryAccessHandler.GetRegistrySetting(DATA_INSTANCE);

                using (SQLServer server = SQLServer.Connect(dataInstance))
                {
                    Version version = server.Version;
                    if (version == null)
                        return null;

                    return new SqlServerInfoMessage
                    {
                        Obsolete = version < SqlServerUtils.GetVersion(m_MinimumVariant),
                        VersionName = SqlServerUtils.GetVersionName(version)
                    };
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SqlServerMonitor::GetServerInfo  Exception  {0}", ex.ToString());
            }

            return null;
        }
    }
}
