/*
 * Key entry from a Conventus booking, holding the key and the pin as strings exactly as received.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonKey", Namespace = "")]
    public class ConventusJsonKey : ConventusJsonObjectBase
    {
        [DataMember(Order = 1, Name = "key")]
        public string Key { get; set; }

        [DataMember(Order = 2, Name = "pin")]
        public string Pin { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
