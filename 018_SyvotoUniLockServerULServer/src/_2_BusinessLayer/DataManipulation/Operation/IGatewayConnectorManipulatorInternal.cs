using System.ServiceModel;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Adds save and load operations that work on gateway connectors by oid. SaveInternal returns
    /// the oid of the connector.
    /// </summary>
    public interface IGatewayConnectorManipulatorInternal : IGatewayConnectorManipulator
    {
        /// <summary>
        /// Saves the internal.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns></returns>
        long SaveInternal(GatewayConnector connection);
        /// <summary>
        /// Loads the internal.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="localityConnection">The locality connection.</param>
        void LoadInternal(long oid, out GatewayConnector localityConnection);
    }
}
