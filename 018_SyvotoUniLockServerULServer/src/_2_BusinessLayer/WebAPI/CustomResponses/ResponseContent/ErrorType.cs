using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent
{
    /// <summary>
    /// indicates a category of errors presented on the wire, to an API client
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum ErrorType
    {
        /// <summary>
        /// Sent as names by StringEnumConverter, so renaming one breaks clients; numbers run from 0
        /// in order.
        /// </summary>
        [EnumMember]
        Internal,
        [EnumMember]
        SerializationError,
        [EnumMember]
        ValidationError,
        [EnumMember]
        AuthenticationError,
        [EnumMember]
        AuthorizationError
    }
}
