/*
 * Models a REST exchange as switchable states. CurrentState can be set to StateReady or
 * StateAuthorizing, each an IRequestState. HandleRequestAndResponse returns a write status code,
 * and CredentialsHandler supplies the authorization data.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.Credentials;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.RequestState;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST
{
    public interface IRestCommunicator
    {
        ICredentialsHandler CredentialsHandler { get; }
        IRequestState CurrentState { get; set; }
        IRequestState StateReady { get; }
        IRequestState StateAuthorizing { get; }

        WriteReturnCodesEnum HandleRequestAndResponse();
    }
}
