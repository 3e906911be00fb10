/*
 * Turns raw response bytes into a RequestResult; resultType defaults to null, so callers may omit
 * it.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.Deserializer
{
    public interface IResponseDeserializer
    {
        RequestResult Deserialize(byte[] response, Type resultType = null);
    }
}
