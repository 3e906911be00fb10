/*
 * Base for webhook event payloads, recording which event type each subclass is. The private setter
 * lets only the constructor and the serializer assign it.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonEventBase", Namespace = "")]
    public abstract class ConventusJsonEventBase : ConventusJsonObjectBase
    {
        protected ConventusJsonEventBase(ConventusWebhookEventType eventType)
        {
            EventType = eventType;
        }

        [DataMember] public ConventusWebhookEventType EventType { get; private set; }
    }
}
