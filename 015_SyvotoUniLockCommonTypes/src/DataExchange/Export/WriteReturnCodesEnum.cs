namespace Syvoto.UniLock.Common.Types.DataExchange.Export
{
    // Don't change number sequence
    public enum WriteReturnCodesEnum
    {
        /// <summary>
        /// Ordered from best to worst, so code may compare codes by value; keep the order.
        /// </summary>
        OK, Information, Warning, AccessDenied, ReceiverReachedMaxSize, Error
    }
}
