/*
 * Kinds of events a webhook can report, with Unknown at zero, the value a default-initialized
 * field holds.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook
{
   public enum ConventusWebHookEventType
   {
      Unknown = 0,
      Accessor = 1,
      Booking = 2,
      SubBooking = 3,
      ExposeToken = 4
   }
}
