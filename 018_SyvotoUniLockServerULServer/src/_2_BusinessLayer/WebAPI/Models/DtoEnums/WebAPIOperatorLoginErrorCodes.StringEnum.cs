/*
 * Lists the reasons a WebAPI operator login can fail. StringEnumConverter makes Json.NET write
 * each value by its member name instead of its number, and the DataContract namespace identifies
 * the type to data-contract serializers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIOperatorLoginErrorCodes
    {
        /// <summary>
        /// Unknown is 0, the default of an unset field. The rest count up from 1 in declaration
        /// order, so inserting a member changes the number of every member after it.
        /// </summary>
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        ObjectNotFound,
        [EnumMember]
        InvalidCredentials,
        [EnumMember]
        InvalidLogonHours,
        [EnumMember]
        InvalidWorkstation,
        [EnumMember]
        PasswordExpired,
        [EnumMember]
        AccountDisabled,
        [EnumMember]
        AccountExpired,
        [EnumMember]
        PasswordMustChange,
        [EnumMember]
        AccountLocked,
        [EnumMember]
        ServerNoResponse,
        [EnumMember]
        ExceededMembershipLimitPerUser
    }
}
