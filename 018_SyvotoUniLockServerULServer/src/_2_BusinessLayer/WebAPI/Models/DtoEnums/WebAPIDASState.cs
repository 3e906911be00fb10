/*
 * DAS states for the Web API, sent in JSON by name, with fixed numbers for code that casts from
 * integers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIDASState
    {
		[EnumMember] NotAvailable = -1,
		[EnumMember] NewFunction = 0,
		[EnumMember] Decoupled = 1,
		[EnumMember] TimeShiftCoupled = 238,

		/// <summary>
		/// The numbers are explicit and not in declared order. Enum.GetValues sorts by unsigned
		/// value, giving 0, 1, 17, 33, 49, 65, 238 and 255, with -1 last.
		/// </summary>
		[EnumMember] BuyTimeEnds = 17,
		[EnumMember] PreAlarmEnds = 33,
		[EnumMember] DelayedCoupling = 49,
		[EnumMember] Coupled = 65,
		[EnumMember] NotActive = 255,
	}
}
