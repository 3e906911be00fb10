/*
 * Applies a new GatewayConnector to a locality connection, either alone or together with modem
 * setup and security.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public interface ILocalityConnectionUpdater
    {
        void Update(GatewayConnector newConnection);
        void Update(GatewayConnector newConnection, ModemSetup modemSetup, DomainSecurityV2 security);
    }
}
