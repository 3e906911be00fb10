/*
 * Expose-token event payload whose only field is the token string; the constructor fixes the event
 * type to ExposeToken.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonExposeToken", Namespace = "")]
    public class ConventusJsonExposeToken : ConventusJsonEventBase
    {
        public ConventusJsonExposeToken()
            : base(ConventusWebhookEventType.ExposeToken)
        {
        }

        [DataMember(Order = 1, Name = "token")]
        public string Token { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
