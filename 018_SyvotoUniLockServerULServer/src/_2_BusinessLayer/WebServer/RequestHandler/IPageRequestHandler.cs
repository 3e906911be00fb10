/*
 * Page contract built on the base page contract: parameterless GETs for fixed page paths returning
 * IWebServerReply, plus two routes that return raw Streams for a named file under /Images or
 * /Animations.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.SharedLibrary.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface IPageRequestHandler : IBasePageRequestHandler
    {
        [OperationContract]
        [WebGet(UriTemplate = "/MainPage")]
        IWebServerReply MainPage();

        [OperationContract]
        [WebGet(UriTemplate = "/Menu")]
        IWebServerReply Menu();

        [OperationContract]
        [WebGet(UriTemplate = "/Login")]
        IWebServerReply LoginPage();

        [OperationContract]
        [WebGet(UriTemplate = "/LoginForm")]
        IWebServerReply LoginForm();

        [OperationContract]
        [WebGet(UriTemplate = "/PollerOverview")]
        IWebServerReply PollerOverviewPage();

        [OperationContract]
        [WebGet(UriTemplate = "/Alarm")]
        IWebServerReply AlarmPage();

        [OperationContract]
        [WebGet(UriTemplate = "/Home")]
        IWebServerReply HomePage();

        /// <summary>
        /// {imageName} matches a single path segment, so a name that contains a slash does not
        /// reach this operation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/Images/{imageName}")]
        Stream Images(string imageName); // Gets the Images used on these pages.
        /// <summary>
        /// Same shape as Images, binding the {animationName} segment instead.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/Animations/{animationName}")]
        Stream Animations(string animationName);
    }
}
