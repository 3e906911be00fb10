/*
 * Input activation level for the Web API, sent by name. Low is 0 and High is 1, so a 0 or 1 bit
 * casts straight to the matching level.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIInputActivationLevel
	{
		[EnumMember] Low, 
		[EnumMember] High
	}
}
