namespace Syvoto.UniLock.Common.Types.DataExchange.Import
{
    /// <summary>
    /// Test is fixed at 100 to stay clear of the real channel numbers.
    /// </summary>
    public enum ImportChannelType
    {
        None,

        File,

        WebService,

        MsExchangeServer,

        Conventus,

        Winkas,

        ActiveDirectory,

        Pronestor,

        Test = 100,
    }
}
