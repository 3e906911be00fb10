/*
 * Log setting events for the Web API. Explicit numbers 1 to 12 keep each member's integer fixed
 * even if members move. JSON carries the names exactly as spelled, including the lower-case ones
 * with underscores.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPILogSettingEvents
	{
		/// <summary>
		/// Unknown is not an EnumMember, so it lies outside the data contract and
		/// DataContractSerializer rejects it, while Json.NET still writes it as "Unknown".
		/// </summary>
		[IgnoreDataMember, XmlIgnore]	Unknown = 0,

		[EnumMember]				door_unlocked_by_exitbutton = 1,
		[EnumMember]					change_of_securitylevel = 2,
		[EnumMember]					locked_by_securitylevel_0 = 3,
		[EnumMember]					locked_by_securitylevel_2 = 4,
		[EnumMember]					locked_by_securitylevel_3 = 5,
		[EnumMember]								DasFunction = 6,
		[EnumMember]								WrongPinCode = 7,
		[EnumMember]						WrongPinCodeMultiple = 8,
		[EnumMember]								KeyRejected = 9,
		[EnumMember]								DoorNotclosed = 10,
		[EnumMember]								DoorForcedOpen = 11,
		[EnumMember]									ChangeAcDc = 12
	}
}
