/*
 * Sub-booking event payload whose constructor fixes the event type to SubBooking. Unlike the
 * member and resource contracts, its id is kept as a string.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonSubBooking", Namespace = "")]
    public class ConventusJsonSubBooking : ConventusJsonBookingBase
    {
        public ConventusJsonSubBooking()
            : base(ConventusWebHookEventType.SubBooking)
        {}


        [DataMember(Name = "id", Order = 1)]
        public string Id { get; set; }


        public override object AsObject()
        {
            return this;
        }
    }
}
