/*
 * Wraps one webhook event whose payload arrives under one of four JSON names. Each write-only
 * property stores its value in the single m_Event field, so the last one set wins.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventuJsonEvent", Namespace = "")]
    public class ConventusJsonEvent : ConventusJsonObjectBase
    {
        public ConventusJsonEvent()
        {
            m_Event = null;
        }

        /// <summary>
        /// Reports Unknown when no payload has been set.
        /// </summary>
        public ConventusWebhookEventType EventType => m_Event?.EventType ?? ConventusWebhookEventType.Unknown;

        [DataMember(Order = 1, Name = "accessor")]
        public ConventusJsonAccessor Accessor
        {
            set { m_Event = value; }
        }

        [DataMember(Order = 2, Name = "booking")]
        public ConventusJsonBooking Booking
        {
            set { m_Event = value; }
        }

        [DataMember(Order = 3, Name = "subBooking")]
        public ConventusJsonSubBooking SubBooking
        {
            set { m_Event = value; }
        }

        [DataMember(Order = 4, Name = "exposeToken")]
        public ConventusJsonExposeToken ExposeToken
        {
            set { m_Event = value; }
        }

        /// <summary>
        /// This field is a data member too, so it is written under its field name when the object
        /// is serialized.
        /// </summary>
        [DataMember] private ConventusJsonEventBase m_Event;

        public override object AsObject()
        {
            return this;
        }

        /// <summary>
        /// Uses as, so asking for a type the payload does not have yields null instead of an
        /// exception.
        /// </summary>
        public TConventusWebhookEvent GetEvent<TConventusWebhookEvent>()
            where TConventusWebhookEvent : ConventusJsonEventBase
        {
            return m_Event as TConventusWebhookEvent;
        }
    }
}
