/*
 * Webhook payload carrying a token string. Its constructor fixes the event type to ExposeToken,
 * which ConventusJsonEvents matches when asked for this class.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
    [DataContract(Name = "ConventusJsonExposeToken", Namespace = "")]
    public class ConventusJsonExposeToken : ConventusJsonEventBase
    {
        public ConventusJsonExposeToken()
            : base(ConventusWebHookEventType.ExposeToken)
        {}


        [DataMember(Name = "token", Order = 1)]
        public string Token { get; set; }


        public override object AsObject()
        {
            return this;
        }
    }
}
