/*
 * Adds one GET whose "{*pageName}" wildcard captures the whole remaining path, slashes included;
 * for example, "/a/b.html" binds pageName to "a/b.html".
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.SharedLibrary.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface ICustomPageRequestHandler : IBaseRequestHandler
    {
        [OperationContract]
        [WebGet(UriTemplate = "/{*pageName}")]
        IWebServerReply CustomPage(string pageName);
    }
}
