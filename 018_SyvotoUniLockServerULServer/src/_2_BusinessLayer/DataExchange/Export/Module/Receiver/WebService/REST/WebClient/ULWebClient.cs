/*
 * Exposes the Headers property and UploadData of System.Net.WebClient through IULWebClient, so
 * callers can depend on the interface instead of the concrete client.
 */
using System.Net;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.WebClient
{
    public class ULWebClient : System.Net.WebClient, IULWebClient
    {
        WebHeaderCollection IULWebClient.Headers
        {
            get => Headers;
            set => Headers = value;
        }

        byte[] IULWebClient.UploadData(string address, string method, byte[] data)
        {
            return UploadData(address, method, data);
        }
    }
}
