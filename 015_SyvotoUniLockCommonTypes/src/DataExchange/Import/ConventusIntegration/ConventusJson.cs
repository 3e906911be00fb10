/*
 * Data contracts for incoming webhook payloads: an accessor event, booking events and a computer
 * with its units. Each property is bound by `DataMember` to a lower-case wire name with an
 * explicit `Order`, so the field order and names on the wire follow the attributes rather than the
 * C# names. `ConventusJsonObjectBase` fixes the content type and serializability flag for the
 * objects built on it. In every class shown, `AsObject` returns the instance itself, so callers
 * get the typed object back unchanged. `ImportConventusJsonUtils` reads these objects after
 * deserialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration
{
    namespace Webhook
    {
        /// <summary>
        /// Root for the JSON objects: `ContentType` is the constant "text/xml" and `IsSerializable`
        /// is constant true, whatever the payload.
        /// </summary>
        [DataContract]
        public abstract class ConventusJsonObjectBase : IConventusJsonObject
        {
            /// <summary>
            /// Returns the instance as an object.
            /// </summary>
            public abstract object AsObject();

            /// <summary>
            /// The JSON data content-type.
            /// </summary>
            public string ContentType { get { return "text/xml"; } } //"application/json" is not always supported?

            /// <summary>
            /// Only serializable JSON objects.
            /// </summary>
            public bool IsSerializable { get { return true; } }
        }
        /// <summary>
        /// Accessor webhook event; the empty `Namespace` keeps the contract free of an XML
        /// namespace, and its contract name differs from the class name.
        /// </summary>
        [DataContract(Name = "ConventusWebhookAccessor", Namespace = "")]
        public class ConventusJsonAccessor : ConventusJsonEventBase
        {
            /// <summary>
            /// Passes the accessor event type to the event base so the kind of event is fixed by
            /// the concrete class.
            /// </summary>
            public ConventusJsonAccessor() : base(ConventusWebHookEventType.Accessor) { }

            [DataMember(Order = 1, Name = "key")]
            public ConventusJsonKey Key { get; set; }
            [DataMember(Order = 2, Name = "member")]
            public ConventusJsonMember Member { get; set; }
            [DataMember(Order = 3, Name = "unit")]
            public ConventusJsonUnit Unit { get; set; }
            /// <summary>
            /// `ImportConventusJsonUtils.GetAccessorData` reports this inverted as `cancelled`, so
            /// false here means the access is cancelled.
            /// </summary>
            [DataMember(Order = 4, Name = "access")]
            public bool Access { get; set; }

            public override object AsObject()
            {
                return this;
            }
        }

        /// <summary>
        /// Shared booking fields; their orders start at 2, which leaves `Order` 1 free for the `Id`
        /// of the derived booking class.
        /// </summary>
        [DataContract(Name = "ConventusJsonBookingBase", Namespace = "")]
        public abstract class ConventusJsonBookingBase : ConventusJsonEventBase
        {
            protected ConventusJsonBookingBase(ConventusWebHookEventType eventType) : base(eventType) { }

            [DataMember(Order = 2, Name = "organization")]
            public int Organization { get; set; }
            /// <summary>
            /// Start, end, open and close are kept as strings; they are parsed later with
            /// `DateTime.TryParse`, and text that does not parse yields a null period bound.
            /// </summary>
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
            [DataMember(Order = 11, Name = "unlocked")]
            public bool Unlocked { get; set; }
            [DataMember(Order = 12, Name = "resource")]
            public ConventusJsonResource Resource { get; set; }
            [DataMember(Order = 13, Name = "partResource")]
            public ConventusJsonResource PartResource { get; set; }
            [DataMember(Order = 14, Name = "member")]
            public ConventusJsonMember Member { get; set; }
            /// <summary>
            /// A booking can carry one `Key` and a `Keys` list; `GetKeys` merges both.
            /// </summary>
            [DataMember(Order = 15, Name = "key")]
            public ConventusJsonKey Key { get; set; }
            [DataMember(Order = 16, Name = "keys")]
            public List<ConventusJsonKey> Keys { get; set; }
            public override object AsObject()
            {
                return this;
            }
        }
        /// <summary>
        /// Plain booking; its `Id` is an int at `Order` 1, and `GetPeriodId` turns it into text.
        /// </summary>
        [DataContract(Name = "ConventusJsonBooking", Namespace = "")]
        public class ConventusJsonBooking : ConventusJsonBookingBase
        {
            public ConventusJsonBooking() : base(ConventusWebHookEventType.Booking) { }

            [DataMember(Order= 1, Name = "id")]
            public int Id { get; set; }
            public override object AsObject()
            {
                return this;
            }
        }
    }
    namespace Webhook
    {
        /// <summary>
        /// Computer with its id, name and list of units; it is based on `ConventusJsonObjectBase`
        /// directly, not on an event base.
        /// </summary>
        [DataContract(Name = "ConventusJsonComputer", Namespace = "")]
        public class ConventusJsonComputer : ConventusJsonObjectBase
        {
            [DataMember(Name = "id", Order = 1)]
            public int Id { get; set; }
            [DataMember(Name = "name", Order = 2)]
            public string Name { get; set; }
            [DataMember(Name = "units", Order = 3)]
            public List<ConventusJsonUnit> Units { get; set; }

            public override object AsObject()
            {
                return this;
            }
        }
    }
}
