/*
 * Data contract for a resource reference with an integer id and a name; AsObject returns the
 * instance itself.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonResource", Namespace = "")]
    public class ConventusJsonResource : ConventusJsonObjectBase
    {
        [DataMember(Name = "id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }


        public override object AsObject()
        {
            return this;
        }
    }
}
