using System.ServiceModel;
using System.ServiceModel.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    /// <summary>
    /// Every door command is a PUT on the door's LID.
    /// </summary>
    [ServiceKnownType(typeof(UnauthorizedRequestResult))]
    [ServiceKnownType(typeof(OperationResult))]
    [ServiceContract(Namespace = "http://syvoto.dk/servicecontracts/2010/02/03", SessionMode = SessionMode.Allowed)]
    public interface IOperationRequestHandler : IBaseRequestHandler
    {
        /// <summary>
        /// Give a single door direct access trough OPEN door command
        /// </summary>
        /// <param name="LID"></param>
        /// <returns>Result determining whether Opening was a success</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Doors/{LID}/Unlock", Method = "PUT")]
        RequestResult OperationUnlock(string LID);
        /// <summary>
        /// Arm a single door
        /// </summary>
        /// <param name="LID">LID of Door which is to be Armed</param>
        /// <returns>Result determining whether Arming was a success</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Doors/{LID}/Arm", Method = "PUT")]
        RequestResult OperationArmAlarm(string LID);
        /// <summary>
        /// Unarm a single door
        /// </summary>
        /// <param name="LID">LID of door which is to be unarmed</param>
        /// <returns>Result determining whether unarming was a success</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Doors/{LID}/Unarm", Method = "PUT")]
        RequestResult OperationUnarmAlarm(string LID);
        /// <summary>
        /// Arms a single door for a set amount of seconds
        /// </summary>
        /// <param name="LID">LID of door which is to be time armed</param>
        /// <returns>Result determining whether timed arming was a success</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Doors/{LID}/TimedArm", Method = "PUT")]
        RequestResult OperationArmAlarmTimed(string LID);
    }
}
