/*
 * Same operations as the connection contract, except that ClearEvents returns nothing.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public interface IWebServiceHandlerConventus
    {
        string GetComputer();
        string ExposeEvents();
        string GetEvents();
        void ClearEvents(int marker);
    }
}
