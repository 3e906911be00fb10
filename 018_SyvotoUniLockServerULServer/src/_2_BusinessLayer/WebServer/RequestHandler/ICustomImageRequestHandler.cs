/*
 * Adds to the base page contract a GET that returns a Stream for the {imageName} segment under
 * /Images.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface ICustomImageRequestHandler : IBasePageRequestHandler
    {
        [OperationContract]
        [WebGet(UriTemplate = "/Images/{imageName}")]
        System.IO.Stream CustomImages(string imageName);
    }
}
