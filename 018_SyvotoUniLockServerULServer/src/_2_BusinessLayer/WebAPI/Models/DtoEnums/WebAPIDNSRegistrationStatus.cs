using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	/// <summary>
	/// The numbers in the member comments are the implicit values 0 to 6, so inserting a member
	/// shifts every later value and makes those comments wrong.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPIDNSRegistrationStatus
    {
		/// <summary>
		/// '0' - Unknown, either status has not been checked or an UnknwonException occurred
		/// </summary>
		[EnumMember] Unknown,
		/// <summary>
		/// '1' - DomainName is valid
		/// </summary>
		[EnumMember] Ok,
		/// <summary>
		/// '2' - is displayed just before the operation is completed
		/// </summary>
		[EnumMember] RegistrationOngoing,
		/// <summary>
		/// '3' - result of new domain name request when the domain name is not valid
		/// </summary>
		[EnumMember] DomainNameError,
		/// <summary>
		/// '4' is result of new domain name request when the domain name is rejected by the DNS server
		/// </summary>
		[EnumMember] Rejected,
		/// <summary>
		/// '5' is result of check domain name request when the domain name is not valid and does not exist
		/// </summary>
		[EnumMember] NoDomain,
		/// <summary>
		/// '6' is result of time out
		/// </summary>
		[EnumMember] Timeout
	}
}
