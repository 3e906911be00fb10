/*
 * License state flags for the Web API, each member a single bit. For example, Demo |
 * DemoLicenceExpired is 40 and appears in JSON as "Demo, DemoLicenceExpired".
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	[Flags]
	public enum WebAPILicenseFlags
	{
		[EnumMember] Valid = 1,
		[EnumMember] InvalidLicenseCode = 4,
		[EnumMember] Demo = 8,
		[EnumMember] LicenceUpdateViolation = 16,
		[EnumMember] DemoLicenceExpired = 32
	}
}
