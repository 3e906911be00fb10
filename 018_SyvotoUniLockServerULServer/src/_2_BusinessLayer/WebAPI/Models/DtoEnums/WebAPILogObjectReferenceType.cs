/*
 * Object reference kinds in Web API log entries, sent by name. The values follow declared order,
 * from Unknown at 0 to Task at 15.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPILogObjectReferenceType 
	{
		[EnumMember] Unknown,
		[EnumMember] ControlPoint,
		[EnumMember] Person,
		[EnumMember] PersonGroup,
		[EnumMember] TimeTable,
		[EnumMember] SecurityLevelTimeTable,
		[EnumMember] SpecialDayCalendar,
		[EnumMember] SharedExceptionPeriod,
		[EnumMember] Operator,
		[EnumMember] ExchangeChannel,
		[EnumMember] Gateway,
		/// <summary>
		/// AlarmDisarmOperator (11) is a kind of its own, separate from Operator (8), so a check
		/// for one does not match the other.
		/// </summary>
		[EnumMember] AlarmDisarmOperator,
		[EnumMember] AffectedObject,
		[EnumMember] Area,
		[EnumMember] OperatorGroup,
		[EnumMember] Task
	}
}
