/*
 * Data contract for one phone number split into dial code and number, both held as strings;
 * AsObject returns the instance itself.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonPhoneNumber", Namespace = "")]
    public class ConventusJsonPhoneNumber : ConventusJsonObjectBase
    {
        [DataMember(Name = "dialCode", Order = 1)]
        public string DialCode { get; set; }

        [DataMember(Name = "number", Order = 2)]
        public string Number { get; set; }


        public override object AsObject()
        {
            return this;
        }
    }
}
