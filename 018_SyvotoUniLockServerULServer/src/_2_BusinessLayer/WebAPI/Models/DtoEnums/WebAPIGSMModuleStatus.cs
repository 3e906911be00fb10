/*
 * GSM module states for the Web API, sent in JSON by name. Unknown is 0 and is the default.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIGSMModuleStatus
	{
		[EnumMember] Unknown, 
		[EnumMember] Initializing,
		[EnumMember] Connecting_GSMNet, 
		[EnumMember] Connected_GSMNet, 
		[EnumMember] Connected_Gateway,
		/// <summary>
		/// The three Error_ states are 5, 6 and 7 and come after the connection steps numbered 1 to
		/// 4.
		/// </summary>
		[EnumMember] Error_SIMCardHasPINCode, 
		[EnumMember] Error_MissingSIMCard, 
		[EnumMember] Error_NoResponseFromModule 
	}
}
