/*
 * Describes a Conventus webhook event that grants or withdraws a member's access to a unit through
 * a key; the serialized member names are lowercase JSON names in a fixed order.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Namespace = "", Name = "ConventusWebhookAccessor")]
    public class ConventusJsonAccessor : ConventusJsonEventBase
    {
        public ConventusJsonAccessor()
            : base(ConventusWebhookEventType.Accessor)
        {
        }

        [DataMember(Name = "key", Order = 1)]
        public ConventusJsonKey Key { get; set; }

        [DataMember(Name = "member", Order = 2)]
        public ConventusJsonMember Member { get; set; }

        [DataMember(Name = "unit", Order = 3)]
        public ConventusJsonUnit Unit { get; set; }

        /// <summary>
        /// When this is false, ImportConventusJsonUtils reports the event as cancelled.
        /// </summary>
        [DataMember(Name = "access", Order = 4)]
        public Boolean Access { get; set; }

        #region IEventBase

        public override object AsObject()
        {
            return this;
        }
        #endregion
    }

}
