/*
 * Base WCF contract for every request handler: a GET naming the authentication type, plus session
 * status, activity reporting, login and logout, and the authorization, nonce and session helpers
 * an implementation works with.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;
using Syvoto.SharedLibrary.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    /// <summary>
    /// ServiceKnownType lists the concrete types the serializer may meet behind the declared return
    /// types; a new result type returned here has to be listed too.
    /// </summary>
    [ServiceKnownType(typeof(UnauthorizedRequestResult))]
    [ServiceKnownType(typeof(StatusResult))]
    [ServiceKnownType(typeof(HtmlReply))]
    [ServiceKnownType(typeof(JavaScriptReply))]
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface IBaseRequestHandler
    {
        [OperationContract]
        [WebGet(UriTemplate = "/AuthType")]
        string AuthType();

        [OperationContract]
        [WebGet(UriTemplate = "/Session/Status")]
        RequestResult GetSessionStatus();

        /// <summary>
        /// The {SessionID} segment of the template binds by name to the SessionID parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Session/UserActivity/{SessionID}", Method = "PUT")]
        RequestResult ReportUserActivity(string SessionID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/Session/Login", Method = "PUT")]
        RequestResult SessionLogin();

        [OperationContract]
        [WebInvoke(UriTemplate = "/Session/Logout", Method = "PUT")]
        RequestResult SessionLogout();

        /// <summary>
        /// These properties carry no OperationContract, so they are not exposed as endpoints.
        /// </summary>
        IAuthorizationManager AuthorizationManager { get; set; }
        INonceHandler NonceHandler { get; set; }
        ISessionHandler SessionHandler { get; set; }
    }
}
