namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    /// <summary>
    /// Values of a Winkas response's WinkasStatus. A request the service handled without error
    /// answers 0, the same "no error" value the login validation reads from WinkasErrorCode.
    /// </summary>
    public static class WinkasResponseStatus
    {
        public const int Success = 0;
    }
}
