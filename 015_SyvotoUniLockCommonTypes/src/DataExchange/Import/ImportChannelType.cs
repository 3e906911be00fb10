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
        // Other spellings that callers use for the members above.
        NONE = None,
        // Values that callers use and the list above lacks.
        ActiveDirectoy = 101,
        CovenutsBooking = 102,
        Custom = 103,
        MS_EXCHANGE_SERVER = 104,
        MicrosoftExchange = 105,
        OutlookCalendar = 106,
        Stream = 107,
        Syvoto = 108,
        Undefined = None,
    }
}
