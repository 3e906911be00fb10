/*
 * Authentication response that pairs a message string with the user record. The record is read and
 * written under the JSON key "WinKasData", which is cased differently from the property name.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api
{
    [DataContract(Name = "WinkasJsonResponseAuthentication", Namespace = "")]
    public class WinkasJsonResponseAuthentication : WinkasJsonResponseBase
    {
        [DataMember(Name = "AuthenticationMessage", Order = 1)]
        public string AuthenticationMessage { get; set; }
        [DataMember(Name = "WinKasData", Order = 2)]
        public WinkasJsonData WinkasData { get; set; }
        
        public override object AsObject()
        {
            return this;
        }
    }
}
