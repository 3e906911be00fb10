/*
 * Disposable web client wrapper with settable headers and UploadData, which sends bytes using a
 * given method and returns bytes.
 */
using System;
using System.Net;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.WebClient
{
    public interface IULWebClient : IDisposable
    {
        WebHeaderCollection Headers { get; set; }

        byte[] UploadData(string address, string method, byte[] data);
    }
}
