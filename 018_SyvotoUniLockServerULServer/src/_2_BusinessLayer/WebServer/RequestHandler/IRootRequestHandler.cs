/*
 * Internal contract adding the "/" template on top of the base page contract, so a request for the
 * bare root address reaches DefaultPage rather than the "*" fallback.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.SharedLibrary.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    internal interface IRootRequestHandler : IBasePageRequestHandler
    {
        [OperationContract]
        [WebGet(UriTemplate = "/")]
        IWebServerReply DefaultPage();
    }
}
