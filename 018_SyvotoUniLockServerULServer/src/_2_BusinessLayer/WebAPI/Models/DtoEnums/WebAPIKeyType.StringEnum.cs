/*
 * Key formats for the Web API, written as names in JSON. Hex is 0 and is therefore the default.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIKeyType
	{
		[EnumMember] Hex,
		[EnumMember] ASCII,
		[EnumMember] CrossPoint
	}
}
