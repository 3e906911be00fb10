/*
 * WCF service contract of GET endpoints shared by the page handlers: a favicon stream, a catch-all
 * for unmatched paths, and a fixed set of named resources at literal paths, each returned as
 * IWebServerReply. Because it extends IBaseRequestHandler, every page handler also carries the
 * session and authorization operations, and the derived page, custom image and root contracts add
 * their own routes on top.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.SharedLibrary.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    /// <summary>
    /// SessionMode.Allowed lets a binding use sessions without requiring them.
    /// </summary>
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface IBasePageRequestHandler : IBaseRequestHandler
    {
        /// <summary>
        /// Favicon returns a raw Stream rather than an IWebServerReply, so the response body comes
        /// straight from the stream.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/Favicon.ico")]
        Stream Favicon();

        /// <summary>
        /// The "*" template matches any path that no more specific template claims, so this
        /// operation is the fallback for unknown addresses.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "*")]
        IWebServerReply UnknownPage();

        /// <summary>
        /// Each operation from here on maps one literal path to a parameterless GET; adding a
        /// resource means adding another operation with its own WebGet template.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/jquery")]
        IWebServerReply JQuery();

        [OperationContract]
        [WebGet(UriTemplate = "/jquery-ui")]
        IWebServerReply JQuery_UI();
		
        [OperationContract]
        [WebGet(UriTemplate = "/md5")]
        IWebServerReply MD5();

        [OperationContract]
        [WebGet(UriTemplate = "/TripleDES")]
        IWebServerReply TripleDES();

        [OperationContract]
        [WebGet(UriTemplate = "/AES")]
        IWebServerReply AES();

        [OperationContract]
        [WebGet(UriTemplate = "/digest")]
        IWebServerReply Digest();

        [OperationContract]
        [WebGet(UriTemplate = "/RequestBase")]
        IWebServerReply RequestBase();

        [OperationContract]
        [WebGet(UriTemplate = "/LoginRequest")]
        IWebServerReply LoginRequest();

        [OperationContract]
        [WebGet(UriTemplate = "/WebPageRequest")]
        IWebServerReply WebPageRequest();

        [OperationContract]
        [WebGet(UriTemplate = "/WebserviceRequest")]
        IWebServerReply WebserviceRequest();

        [OperationContract]
        [WebGet(UriTemplate = "/WebRequestPool")]
        IWebServerReply WebRequestPool();

        [OperationContract]
        [WebGet(UriTemplate = "/LoginHandler")]
        IWebServerReply LoginHandler();

        [OperationContract]
        [WebGet(UriTemplate = "/Utils")]
        IWebServerReply Utils();

        [OperationContract]
        [WebGet(UriTemplate = "/CredentialsHandler")]
        IWebServerReply CredentialsHandler();

        [OperationContract]
        [WebGet(UriTemplate = "/UpdateStatusController")]
        IWebServerReply UpdateStatusController();

        [OperationContract]
        [WebGet(UriTemplate = "/StatusUpdater")]
        IWebServerReply StatusUpdater();
    }
}
