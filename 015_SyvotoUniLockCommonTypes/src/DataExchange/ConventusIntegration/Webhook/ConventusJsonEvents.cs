/*
 * Holds one batch of webhook events: a marker and the unread events, each a ConventusJsonEvent
 * wrapping one payload. The lookup methods return nothing unless both the marker and the list are
 * present; they then filter the events by type and unwrap their payloads. The generic lookups turn
 * the requested payload class into an event type through FindEventType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonEvents", Namespace = "")]
    public class ConventusJsonEvents : ConventusJsonObjectBase
    {
        public bool HasValue => Marker.HasValue && UnreadEvents != null;

        [DataMember(Order = 1, Name = "marker")]
        public int? Marker { get; set; }

        [DataMember(Order = 2, Name = "unreadEvents")]
        public List<ConventusJsonEvent> UnreadEvents { get; set; }

        public override object AsObject()
        {
            return this;
        }

        /// <summary>
        /// With no event types given, the result is empty. Matches come back as the base payload
        /// type.
        /// </summary>
        public List<ConventusJsonEventBase> FindEvents(params ConventusWebhookEventType[] eventTypes)
        {
            var result = new List<ConventusJsonEventBase>();
            if (HasValue)
            {
                var events = UnreadEvents.Where(e => eventTypes.Contains(e.EventType));
                foreach (var x in events)
                {
                    result.Add(x.GetEvent<ConventusJsonEventBase>());
                }
            }

            return result;
        }

        public List<TConventusWebhookEvent> FindEvents<TConventusWebhookEvent>()
            where TConventusWebhookEvent : ConventusJsonEventBase
        {
            var result = new List<TConventusWebhookEvent>();
            if (HasValue)
            {
                var eventType = FindEventType<TConventusWebhookEvent>();
                // An event with no payload reports Unknown, so a type parameter that FindEventType
                // does not map would match those events and add null entries.
                var events = UnreadEvents.Where(e => e.EventType == eventType);
                foreach (var x in events)
                {
                    result.Add(x.GetEvent<TConventusWebhookEvent>());
                }
            }

            return result;
        }

        public bool ContainsEvent<TConventusWebhookEvent>(Func<TConventusWebhookEvent, bool> predicate)
            where TConventusWebhookEvent : ConventusJsonEventBase
        {
            var eventType = FindEventType<TConventusWebhookEvent>();
            // HasValue is tested first, so an empty batch returns false without calling the
            // predicate.
            return HasValue && UnreadEvents.Any(e => e.EventType == eventType &&
                                                     predicate(e.GetEvent<TConventusWebhookEvent>()));
        }

        /// <summary>
        /// Compares exact types: ConventusJsonBooking maps to Booking, but ConventusJsonBookingBase
        /// or any other class falls through to Unknown.
        /// </summary>
        private ConventusWebhookEventType FindEventType<TConventusJsonEvent>()
            where TConventusJsonEvent : ConventusJsonEventBase
        {
            if (typeof(TConventusJsonEvent) == typeof(ConventusJsonAccessor))
            {
                return ConventusWebhookEventType.Accessor;
            }

            if (typeof(TConventusJsonEvent) == typeof(ConventusJsonBooking))
            {
                return ConventusWebhookEventType.Booking;
            }

            if (typeof(TConventusJsonEvent) == typeof(ConventusJsonSubBooking))
            {
                return ConventusWebhookEventType.SubBooking;
            }

            return typeof(TConventusJsonEvent) == typeof(ConventusJsonExposeToken)
                ? ConventusWebhookEventType.ExposeToken
                : ConventusWebhookEventType.Unknown;
        }
    }
}
