/*
 * Phone number in two string parts, the dial code and the number, with no combining or validation
 * done here.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonPhoneNumber", Namespace = "")]
    public class ConventusJsonPhoneNumber : ConventusJsonObjectBase
    {
        [DataMember(Order = 1, Name = "dialCode")]
        public string DialCode { get; set; }

        [DataMember(Order = 2, Name = "number")]
        public string Number { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
