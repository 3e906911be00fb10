/*
 * Base for webhook event payloads. Each subclass fixes its EventType through this constructor, and
 * ConventusJsonEvent and ConventusJsonEvents use that value to pick events.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonEventBase", Namespace = "")]
    public abstract class ConventusJsonEventBase : ConventusJsonObjectBase
    {
        protected ConventusJsonEventBase(ConventusWebHookEventType eventType)
        {
            EventType = eventType;
        }


        [DataMember]
        public ConventusWebHookEventType EventType { get; private set; }
    }
}
