/*
 * One state of a REST communicator: from a deserialized RequestResult it produces the
 * WriteReturnCodesEnum outcome for that response.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.RequestState
{
    public interface IRequestState
    {
        WriteReturnCodesEnum HandleResponse(RequestResult requestResult);
    }
}
