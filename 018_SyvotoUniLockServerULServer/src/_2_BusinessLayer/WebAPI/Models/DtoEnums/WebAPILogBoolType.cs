/*
 * Boolean log value kinds for the Web API, sent by name. Their explicit numbers 0 to 5 keep the
 * integer form fixed, and Unknown at 0 is the default.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPILogBoolType
	{
		[EnumMember] Unknown = 0,

		[EnumMember]			IsAlarm = 1,
		[EnumMember]			LicenseIsDemo = 2,
		[EnumMember]			IsExitReader = 3,
		[EnumMember]			ServerIsDown = 4,
		[EnumMember]			KeyActive = 5
	}
}
