/*
 * Unit entry holding an integer id, a name and the resources it contains; a computer lists its
 * units with this type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonUnit", Namespace = "")]
    public class ConventusJsonUnit : ConventusJsonObjectBase
    {
        [DataMember(Order = 1, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 2, Name = "name")]
        public string Name { get; set; }

        [DataMember(Order = 3, Name = "resources")]
        public List<ConventusJsonResource> Resources { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
