/*
 * Data contract for a unit with a numeric id, a text identifier and a name, two flags serialized
 * as usingOpen and usingClose, and the list of resources attached to it. Resources has no
 * initialiser, so it is null until assigned; AsObject returns the instance itself.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonUnit", Namespace = "")]
    public class ConventusJsonUnit : ConventusJsonObjectBase
    {
        [DataMember(Name = "id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "identifier", Order = 2)]
        public string Identifier { get; set; }

        [DataMember(Name = "name", Order = 3)]
        public string Name { get; set; }

        [DataMember(Name = "usingOpen", Order = 4)]
        public bool UsingOpen { get; set; }

        [DataMember(Name = "usingClose", Order = 5)]
        public bool UsingClose { get; set; }

        [DataMember(Name = "resources", Order = 6)]
        public List<ConventusJsonResource> Resources { get; set; }


        public override object AsObject()
        {
            return this;
        }
    }
}
