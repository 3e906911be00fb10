/*
 * Sets the yellow LED mode: Show8Seconds (0, the default when unset) or ShowAlways.
 * IDASConfigurationDto.ReaderDASIndicator uses this type, and JSON carries the names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIYellowLEDFunction
    {
        [EnumMember]
        Show8Seconds = 0,
        [EnumMember]
        ShowAlways
    }
}
