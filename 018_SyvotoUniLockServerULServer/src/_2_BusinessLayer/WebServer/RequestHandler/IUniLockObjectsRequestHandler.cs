/*
 * Contract for listing persons and reading one by the {id} path segment; id reaches Person as a
 * string, and UniLockObjectsResult and UnauthorizedRequestResult are the declared concrete types
 * behind RequestResult.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    [ServiceKnownType(typeof(UniLockObjectsResult))]
    [ServiceKnownType(typeof(UnauthorizedRequestResult))]
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface IUniLockObjectsRequestHandler
    {
        [OperationContract]
        [WebGet(UriTemplate = "/Persons")]
        RequestResult Persons();

        [OperationContract]
        [WebGet(UriTemplate = "/Persons/{id}")]
        RequestResult Person(string id);
    }
}
