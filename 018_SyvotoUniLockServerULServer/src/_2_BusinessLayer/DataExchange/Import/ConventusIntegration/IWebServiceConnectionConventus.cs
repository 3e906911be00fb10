/*
 * Raw calls to the external webhook service, each returning a string. SynchronizationId is
 * settable, and ClearEvents takes a marker and returns a bool.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public interface IWebServiceConnectionConventus
    {
        string ServerUri { get; }
        string SynchronizationId { get; set; }

        string GetComputer();
        string ExposeEvents();
        string GetEvents();
        bool ClearEvents(int marker);
    }
}
