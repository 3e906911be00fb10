using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    /// <summary>
    /// Known types let WCF serialize the concrete result behind the RequestResult return type.
    /// </summary>
    [ServiceKnownType(typeof(UnauthorizedRequestResult))]
    [ServiceKnownType(typeof(ImportResult))]
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface IImportRequestHandler : IBaseRequestHandler
    {
        /// <summary>
        /// Import Persons into the Unilock system.
        /// </summary>
        /// <param name="importData"> XML doc structured as the ImportPerson object. </param>
        /// <returns> ImportResult object with relevant counts and information regarding the completed import process. </returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Data", Method = "POST")]
        RequestResult ImportData(Stream importData);

        /// <summary>
        /// Get a Log of a previous import process using the <paramref name="LogID"/>
        /// </summary>
        /// <param name="LogID"> ID of the Log container holding all relevant information about a previous import process. </param>
        /// <returns> ImportResult containing the relevant counts and information on the completed import process if a valid ID is given or an MessageResult with failure description if an invalid ID is given. </returns>
        [OperationContract]
        [WebGet(UriTemplate = "/Result/{LogID}")]
        RequestResult GetImportLog(string LogID);
    }
}
