using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.Deserializer
{
    /// <summary>
    /// Serialisiert und Deserialisert Request-Result vom UL-Server zum UL-Report-Server / Test-Webserver.
    /// </summary>
    public class ResponseSerializer : IResponseDeserializer
    {
        /// <summary>
        /// Deserialisert ResponseBody vom UL-Server zum UL-Report-Server / Test-Webserver.
        /// </summary>
        /// <param name="response">Response</param>
        /// <param name="resultType">Type des Datacontract, welches die Response-Daten hält.</param>
        /// <returns>RequestResult oder null</returns>
        public RequestResult Deserialize( byte[] response, Type resultType = null )
        {
            RequestResult result;
            try
            {
                if ( response == null )
                {
                    return null;
                }

                if ( resultType == null )
                {
                    resultType = typeof( RequestResult );
                }

                var stream = new MemoryStream( response );
                var deserializer = new DataContractJsonSerializer( resultType );
                // If the JSON is of another contract type, the "as" cast yields null instead of
                // throwing.
                result = deserializer.ReadObject( stream ) as RequestResult;
            }
            // Falls Webserver eine Response in Format text/plain oder ähnlich geschickt hat, ist die Response fehlerhaft und die Daten wurden nicht übertragen.
            catch ( SerializationException ex )
            {
                // The exception text is kept as the result message; the status makes the export fail.
                result = new RequestResult( StatusIDEnum.InternalError, ex.Message );
            }

            return result;
        }
    }
}
