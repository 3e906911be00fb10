/*
 * Wraps one webhook event whose payload arrives under one of four member names. Each write-only
 * property stores its value in the shared m_Event field, so only the last one assigned is kept.
 * EventType and GetEvent both read back from that field.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventuJsonEvent", Namespace = "")]
    public class ConventusJsonEvent : ConventusJsonObjectBase
    {
        public ConventusJsonEvent()
        {
            m_Event = null;
        }


        public ConventusWebHookEventType EventType
        {
            // With no payload set, the event reports Unknown.
            get { return m_Event?.EventType ?? ConventusWebHookEventType.Unknown; }
        }


        [DataMember(Name = "accessor", Order = 1)]
        public ConventusJsonAccessor Accessor
        {
            set { m_Event = value; }
        }

        [DataMember(Name = "booking", Order = 2)]
        public ConventusJsonBooking Booking
        {
            set { m_Event = value; }
        }

        [DataMember(Name = "subBooking", Order = 3)]
        public ConventusJsonSubBooking SubBooking
        {
            set { m_Event = value; }
        }

        [DataMember(Name = "exposeToken", Order = 4)]
        public ConventusJsonExposeToken ExposeToken
        {
            set { m_Event = value; }
        }


        public override object AsObject()
        {
            return this;
        }

        public TConventusWebhookEvent GetEvent<TConventusWebhookEvent>()
            where TConventusWebhookEvent : ConventusJsonEventBase
        {
            // Uses as, so asking for a type other than the stored payload's gives null instead of
            // throwing.
            return m_Event as TConventusWebhookEvent;
        }


        [DataMember]
        private ConventusJsonEventBase m_Event;
    }
}
