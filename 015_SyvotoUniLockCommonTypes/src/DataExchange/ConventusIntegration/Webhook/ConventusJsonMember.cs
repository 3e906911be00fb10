/*
 * Member entry from a Conventus booking: an integer id, a name, a single cell phone string and a
 * list of phone numbers, each split into a dial code and a number.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonMember", Namespace = "")]
    public class ConventusJsonMember : ConventusJsonObjectBase
    {
        [DataMember(Order = 1, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 2, Name = "name")]
        public string Name { get; set; }

        [DataMember(Order = 3, Name = "cellPhone")]
        public string CellPhone { get; set; }

        [DataMember(Order = 4, Name = "phoneNumbers")]
        public List<ConventusJsonPhoneNumber> PhoneNumbers { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
