/*
 * Area event kinds exchanged by the Web API. StringEnumConverter writes them to JSON as member
 * names, and Undefined is 0, so it is the default.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIAreaEventType
	{
		[EnumMember] Undefined,
		[EnumMember] Enter,
		[EnumMember] Exit,
		[EnumMember] ExitDASArmed,
		[EnumMember] ExitStayExpired
	}
}
