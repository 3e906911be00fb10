namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    /// <summary>
    /// Zero is reserved for Unknown so an unrecognized or missing event type falls back to it; each
    /// member groups every event name sharing its prefix.
    /// </summary>
    public enum ConventusWebhookEventType
    {
        /// <summary>
        /// is the default invalid unknown value for the event type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// for types like 'ACCESSOR_CREATED', 'ACCESSOR_UPDATED'...
        /// </summary>
        Accessor = 1,

        /// <summary>
        /// for types like 'BOOKING_CREATED', 'BOOKING_UPDATED'...
        /// </summary>
        Booking = 2,

        /// <summary>
        /// for types like 'SUB_BOOKING_CREATED', 'SUB_BOOKING_UPDATED'...
        /// </summary>
        SubBooking = 3,

        /// <summary>
        /// for types like 'EXPOSE_TOKEN_CREATED', 'EXPOSE_TOKEN_UPDATED'...
        /// is used for conventus booking token, too
        /// </summary>
        ExposeToken = 4
    }
}
