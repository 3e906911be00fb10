/*
 * Data contract for a member with a numeric id, a name, a cell phone and a list of further phone
 * numbers. Nothing here initialises PhoneNumbers, so it is null until assigned; AsObject returns
 * the instance itself.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonMember", Namespace = "")]
    public class ConventusJsonMember : ConventusJsonObjectBase
    {
        [DataMember(Name = "id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "cellPhone", Order = 3)]
        public string CellPhone { get; set; }

        [DataMember(Name = "phoneNumbers", Order = 4)]
        public List<ConventusJsonPhoneNumber> PhoneNumbers { get; set; }


        public override object AsObject()
        {
            return this;
        }
    }
}
