namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia
{
    /// <summary>
    /// Null is zero, so it is the default message type.
    /// </summary>
    public enum SiaMessageType
    {
        Null,
        Dcs,
        // Another spelling that callers use for the member above.
        Event = Dcs
    }
}
