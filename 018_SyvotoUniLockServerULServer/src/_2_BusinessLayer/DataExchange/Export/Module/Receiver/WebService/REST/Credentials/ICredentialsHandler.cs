/*
 * Exposes settable request fields, including a nonce and a realm, from which
 * GetAuthorizationString produces the authorization text for a REST call.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.Credentials
{
    public interface ICredentialsHandler
    {
        string Method { get; set; }
        string Nonce { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string Realm { get; set; }
        string Uri { get; set; }

        string GetAuthorizationString();
    }
}
