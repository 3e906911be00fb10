/*
 * Device models for the Web API, sent by name in JSON.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIDeviceType
	{
		[EnumMember] LS10, 
		[EnumMember] CV72, 
		[EnumMember] CV12, 
		[EnumMember] CV17, 
		[EnumMember] CV61, 
		/// <summary>
		/// None sits at 5, not 0, so default(WebAPIDeviceType) is LS10, and LS10IP follows at 6.
		/// </summary>
		[EnumMember] None, 
		[EnumMember] LS10IP
	}
}
