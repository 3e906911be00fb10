/*
 * Enum of the kinds of change reported for an object, serialized by member name in JSON and in
 * data contracts.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(StringEnumConverter))]
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public enum WebAPIObjectChangedType
    {
        /// <summary>
        /// Numbering starts at 1, so Updated is 2, Deleted is 3, and the default value 0 matches no
        /// member.
        /// </summary>
        [EnumMember] Created = 1,
        [EnumMember] Updated,
        [EnumMember] Deleted
    }
}
