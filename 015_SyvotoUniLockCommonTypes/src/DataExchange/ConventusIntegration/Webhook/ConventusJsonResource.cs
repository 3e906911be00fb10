/*
 * Resource reference with an integer id and a name. Bookings use it for their resource and part
 * resource, and units use it in their resource lists.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonResource", Namespace = "")]
    public class ConventusJsonResource : ConventusJsonObjectBase
    {
        [DataMember(Order = 1, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 2, Name = "name")]
        public string Name { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
