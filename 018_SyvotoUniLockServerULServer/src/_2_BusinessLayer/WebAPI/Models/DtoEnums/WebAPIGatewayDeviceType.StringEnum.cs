/*
 * Gateway device kinds for the Web API, sent by name. COM and USB are 0 and 2 here but 0 and 1 in
 * WebAPIGatewayType, so map between the two types by name, not by cast.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIGatewayDeviceType 
	{
		[EnumMember] COM, 
		[EnumMember] IPToGSM, 
		[EnumMember] USB, 
		[EnumMember] CV72V1, 
		[EnumMember] CV72V2
	}
}
