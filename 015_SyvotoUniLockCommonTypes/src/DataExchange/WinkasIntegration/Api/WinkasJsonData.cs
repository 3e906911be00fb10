/*
 * Serializable data contract for an authenticated user record: numeric id, login name and
 * password, contract code, current token, real name, authorisation level and profile. Every member
 * except Id is a plain string. AsObject returns the instance itself.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api
{
    [DataContract(Name = "WinkasJsonData", Namespace = "")]
    public class WinkasJsonData : WinkasJsonObjectBase
    {
        [DataMember(Name = "Id", Order = 1)]
        public int Id { get; set; }
        [DataMember(Name = "UserName", Order = 2)]
        public string UserName { get; set; }
        [DataMember(Name = "UserPassword", Order = 3)]
        public string UserPassword { get; set; }
        [DataMember(Name = "UserContractCode", Order = 4)]
        public string UserContractCode { get; set; }
        /// <summary>
        /// Token string returned alongside the user record; it is carried as-is with no expiry or
        /// format handling here.
        /// </summary>
        [DataMember(Name = "CurrentToken", Order = 5)]
        public string CurrentToken { get; set; }
        [DataMember(Name = "UserRealName", Order = 6)]
        public string UserRealName { get; set; }
        [DataMember(Name = "AuthLevel", Order = 7)]
        public string AuthLevel { get; set; }
        [DataMember(Name = "Profile", Order = 8)]
        public string Profile { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
