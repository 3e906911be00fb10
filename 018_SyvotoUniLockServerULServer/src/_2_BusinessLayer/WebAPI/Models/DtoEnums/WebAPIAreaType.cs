/*
 * Area kinds for Web API models, sent in JSON by name. PersonOverview is 0, so an unset value
 * reads as PersonOverview, not Area.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIAreaType
    {
		[EnumMember] PersonOverview,
		[EnumMember] Outside,
		[EnumMember] Area
    }
}
