/*
 * Status contract, not derived from IBaseRequestHandler, that answers GETs for groups, doors, the
 * poller and a single door by LID, all as RequestResult.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    [ServiceKnownType(typeof(UnauthorizedRequestResult))]
    [ServiceKnownType(typeof(StatusResult))]
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface IStatusRequestHandler
    {
        [OperationContract]
        [WebGet(UriTemplate = "/DASGroups")]
        RequestResult DASStatus();

        /// <summary>
        /// Each OPTIONS operation shares its URI with the matching GET, so /Doors and /Doors/{LID}
        /// answer both methods.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Doors", Method = "OPTIONS")]
        RequestResult DoorsStatusOptions();
        [OperationContract]
        [WebGet(UriTemplate = "/Doors")]
        RequestResult DoorsStatus();
        
        [OperationContract]
        [WebGet(UriTemplate = "/Poller")]
        RequestResult PollerStatus();

        [OperationContract]
        [WebInvoke(UriTemplate = "/Doors/{LID}", Method = "OPTIONS")]
        RequestResult DoorStatusOptions(string LID);
        /// <summary>
        /// LID arrives from the path as a string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/Doors/{LID}")]
        RequestResult DoorStatus(string LID);
    }
}
