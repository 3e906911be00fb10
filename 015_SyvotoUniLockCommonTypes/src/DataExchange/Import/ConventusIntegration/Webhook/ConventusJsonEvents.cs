/*
 * Holds a batch of unread webhook events with their marker and selects events from it by type.
 * Every lookup checks HasValue, so a missing marker or list gives an empty result or false. The
 * generic methods translate the requested payload class into an event type through FindEventType
 * and return the stored payloads cast to that class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonEvents", Namespace = "")]
    public class ConventusJsonEvents : ConventusJsonObjectBase
    {
        public bool HasValue
        {
            // A marker of 0 still counts; only a null marker or a null list makes this false.
            get { return Marker.HasValue && UnreadEvents != null; }
        }


        [DataMember(Name = "marker", Order = 1)]
        public int? Marker { get; set; }

        [DataMember(Name = "unreadEvents", Order = 2)]
        public List<ConventusJsonEvent> UnreadEvents { get; set; }


        public override object AsObject()
        {
            return this;
        }

        public List<ConventusJsonEventBase> FindEvents(params ConventusWebHookEventType[] eventTypes)
        {
            List<ConventusJsonEventBase> events = new List<ConventusJsonEventBase>();
            if (HasValue)
            {
                // Events of unlisted types are dropped. Listing Unknown also returns events with
                // no payload, which appear as null entries.
                events.AddRange(
                    UnreadEvents
                        .Where(e => eventTypes.Contains(e.EventType))
                        .Select(evt => evt.GetEvent<ConventusJsonEventBase>()));
            }
            return events;
        }

        public List<TConventusWebhookEvent> FindEvents<TConventusWebhookEvent>()
            where TConventusWebhookEvent : ConventusJsonEventBase
        {
            List<TConventusWebhookEvent> events = new List<TConventusWebhookEvent>();
            if (HasValue)
            {
                // A class outside the four mapped ones resolves to Unknown, so it matches only
                // events whose type is Unknown.
                ConventusWebHookEventType eventType = FindEventType<TConventusWebhookEvent>();
                events.AddRange(
                    UnreadEvents
                        .Where(e => e.EventType == eventType)
                        .Select(evt => evt.GetEvent<TConventusWebhookEvent>()));
            }
            return events;
        }

        public bool ContainsEvent<TConventusWebhookEvent>(Func<TConventusWebhookEvent, bool> predicate)
            where TConventusWebhookEvent : ConventusJsonEventBase
        {
            // Computed before the HasValue check; when HasValue is false, Any is never reached and
            // the predicate is never called.
            ConventusWebHookEventType eventType = FindEventType<TConventusWebhookEvent>();
            return HasValue && UnreadEvents.Any(e => e.EventType == eventType && predicate(e.GetEvent<TConventusWebhookEvent>()));
        }


        private ConventusWebHookEventType FindEventType<TConventusJsonEvent>()
            where TConventusJsonEvent : ConventusJsonEventBase
        {
            // Compares exact types, so a class derived from one of these four maps to Unknown.
            if (typeof (TConventusJsonEvent) == typeof (ConventusJsonAccessor))
                return ConventusWebHookEventType.Accessor;
            if (typeof (TConventusJsonEvent) == typeof (ConventusJsonBooking))
                return ConventusWebHookEventType.Booking;
            if (typeof (TConventusJsonEvent) == typeof (ConventusJsonSubBooking))
                return ConventusWebHookEventType.SubBooking;
            if (typeof (TConventusJsonEvent) == typeof (ConventusJsonExposeToken))
                return ConventusWebHookEventType.ExposeToken;
            return ConventusWebHookEventType.Unknown;
        }
    }
}
