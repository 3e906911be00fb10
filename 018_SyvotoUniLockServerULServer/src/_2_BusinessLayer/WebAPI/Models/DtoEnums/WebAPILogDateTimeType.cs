/*
 * Date and time log value kinds for the Web API, sent by name. The numbers follow declared order,
 * from Unknown at 0 to WebAPICertificateExpireDate at 4.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPILogDateTimeType 
	{
		[EnumMember] Unknown,
		[EnumMember] ControlPoint,
		[EnumMember] OperatorDisarmTime,
		[EnumMember] ProgramRevision,
		[EnumMember] WebAPICertificateExpireDate
	}
}
