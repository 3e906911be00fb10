/*
 * Holds the fields common to booking and sub-booking webhook payloads. They are mapped to
 * lower-camel JSON names with orders 2 to 15, which leaves order 1 for the id that each subclass
 * supplies. Times such as start, end, open and close stay strings, and nothing here parses or
 * validates them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonBookingBase", Namespace = "")]
    public abstract class ConventusJsonBookingBase : ConventusJsonEventBase
    {
        /// <summary>
        /// Subclasses pass the event type that ConventusJsonEventBase stores, so an instance's type
        /// is fixed at construction.
        /// </summary>
        protected ConventusJsonBookingBase(ConventusWebhookEventType eventType)
            : base(eventType)
        {
        }

        [DataMember(Order = 2, Name = "organization")]
        public int Organization { get; set; }

        [DataMember(Order = 3, Name = "start")]
        public string Start { get; set; }

        [DataMember(Order = 4, Name = "end")]
        public string End { get; set; }

        [DataMember(Order = 5, Name = "open")]
        public string Open { get; set; }

        [DataMember(Order = 6, Name = "close")]
        public string Close { get; set; }

        [DataMember(Order = 7, Name = "bookedBy")]
        public string BookedBy { get; set; }

        [DataMember(Order = 8, Name = "bookingInfo")]
        public string BookingInfo { get; set; }

        [DataMember(Order = 9, Name = "bookingText")]
        public string BookingText { get; set; }

        [DataMember(Order = 10, Name = "cancelled")]
        public bool Cancelled { get; set; }

        [DataMember(Order = 11, Name = "resource")]
        public ConventusJsonResource Resource { get; set; }

        [DataMember(Order = 12, Name = "partResource")]
        public ConventusJsonResource PartResource { get; set; }

        [DataMember(Order = 13, Name = "member")]
        public ConventusJsonMember Member { get; set; }

        /// <summary>
        /// Key holds a single key object and Keys holds a list, and each is read from the payload
        /// on its own.
        /// </summary>
        [DataMember(Order = 14, Name = "key")]
        public ConventusJsonKey Key { get; set; }

        [DataMember(Order = 15, Name = "keys")]
        public List<ConventusJsonKey> Keys { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
