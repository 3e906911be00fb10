/*
 * Kinds of message a client sends to the server through the Web API, carried in JSON by name.
 * DASDisarm is 0 and so is the type's default.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIClientToServerMessageType
	{
		[EnumMember] DASDisarm,
		[EnumMember] DASArm,
		[EnumMember] DASArmingTimeOverride,
		[EnumMember] UnlockThenLock
	}
}
