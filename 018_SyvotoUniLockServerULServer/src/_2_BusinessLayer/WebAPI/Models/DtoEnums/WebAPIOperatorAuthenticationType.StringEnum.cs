/*
 * Enum of operator authentication types, serialized by member name in JSON and in data contracts.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// StringEnumConverter also reads the names back when deserializing.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public enum WebAPIOperatorAuthenticationType
    {
        /// <summary>
        /// Basic is 0 and so the default; Windows and WindowsCurrentUser follow as 1 and 2.
        /// </summary>
        [EnumMember] Basic = 0,
        [EnumMember] Windows,
        [EnumMember] WindowsCurrentUser
    }
}
