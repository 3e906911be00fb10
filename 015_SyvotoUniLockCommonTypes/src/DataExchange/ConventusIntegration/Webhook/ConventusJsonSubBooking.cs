/*
 * Sub-booking event payload made of the shared booking fields plus an id, which is a string here,
 * while ConventusJsonBooking uses an integer.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonSubBooking", Namespace = "")]
    public class ConventusJsonSubBooking : ConventusJsonBookingBase
    {
        public ConventusJsonSubBooking()
            : base(ConventusWebhookEventType.SubBooking)
        {
        }

        [DataMember(Order = 1, Name = "id")]
        public string Id { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
