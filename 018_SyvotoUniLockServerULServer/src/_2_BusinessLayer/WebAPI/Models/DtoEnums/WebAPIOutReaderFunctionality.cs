/*
 * Lists three reader behaviours exposed by the web API output.
 */
using System.Runtime.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// StringEnumConverter writes member names in JSON, so renaming a member changes the wire
    /// format.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum WebAPIOutReaderFunctionality
    {
        [EnumMember]
        PostponeMinutesAndUnlock = 0,
        [EnumMember]
        NoPostponeMinutes = 1,
        [EnumMember]
        NoUnlock = 2
    }
}
