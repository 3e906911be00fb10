/*
 * Encryption status for the Web API, serialized by name. Unknown is 0, so an unset value reads as
 * Unknown rather than None.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIEncryption
	{
		[EnumMember] Unknown, 
		[EnumMember] None, 
		[EnumMember] Encrypted, 
		[EnumMember] WrongKey, 
		[EnumMember] Unavailable
	}
}
