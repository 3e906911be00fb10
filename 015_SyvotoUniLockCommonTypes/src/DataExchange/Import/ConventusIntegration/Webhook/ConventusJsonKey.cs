/*
 * Data contract for a key value and its PIN, both held as strings; AsObject returns the instance
 * itself.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonKey", Namespace = "")]
    public class ConventusJsonKey : ConventusJsonObjectBase
    {
        [DataMember(Name = "key", Order = 1)]
        public string Key { get; set; }

        [DataMember(Name = "pin", Order = 2)]
        public string Pin { get; set; }


        public override object AsObject()
        {
            return this;
        }
    }
}
