/*
 * Computer entry from the Conventus data, made of an integer id, a name and its units, each unit
 * carrying its own resources. AsObject returns the instance itself.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonComputer", Namespace = "")]
    public class ConventusJsonComputer : ConventusJsonObjectBase
    {
        [DataMember(Order = 1, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 2, Name = "name")]
        public string Name { get; set; }

        [DataMember(Order = 3, Name = "units")]
        public List<ConventusJsonUnit> Units { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
