/*
 * Language choice for the Web API, sent by name. Danish is 0, so an unset value reads as Danish.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPILanguage
	{
		[EnumMember] Danish, 
		[EnumMember] English
	}
}
