/*
 * Bit flags giving why a license runs in demo mode, with several reasons able to hold at once.
 * StringEnumConverter writes a combination as a comma-separated list of names: for example,
 * TooManyGateways | NoLicenseNumber is 12 and is written as "TooManyGateways, NoLicenseNumber".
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
	public enum WebAPILicenseDemoReason
	{
		/// <summary>
		/// Zero means no bit is set. HasFlag(UnknownReason) is true for every value, so test for it
		/// with equality.
		/// </summary>
		[EnumMember] UnknownReason = 0,
		[EnumMember] UserChoseDemo = 1,				
		[EnumMember] TooManyControlPoints = 2,
		[EnumMember] TooManyGateways = 4,
		[EnumMember] NoLicenseNumber = 8,
		[EnumMember] TooManyWorkstations = 0x10,
		[EnumMember] InvalidCfgFile = 0x20,
		[EnumMember] TooManySpecialDayCalendars = 0x40,
		[EnumMember] TooManyOperators = 0x80
	}
}
