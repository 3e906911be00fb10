/*
 * Booking event payload from a Conventus webhook: the shared booking fields of its base plus an
 * integer id, with the event type fixed to Booking by the constructor.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonBooking", Namespace = "")]
    public class ConventusJsonBooking : ConventusJsonBookingBase
    {
        public ConventusJsonBooking()
            : base(ConventusWebhookEventType.Booking)
        {
        }

        [DataMember(Order = 1, Name = "id")]
        public int Id { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
