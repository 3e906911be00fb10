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
        FILE = File,
        OBJECT_MANAGEMENT_SERVICE = WebService,
        MS_EXCHANGE_SERVER = MsExchangeServer,
        MicrosoftExchange = MsExchangeServer,
        OutlookCalendar = MsExchangeServer,
        CONVENTUS_DATABASE = Conventus,
        CovenutsBooking = Conventus,
        ACTIVE_DIRECTORY = ActiveDirectory,
        ActiveDirectoy = ActiveDirectory,
        PRONESTOR = Pronestor,
        // Values that callers use and the list above lacks.
        Custom = 103,
        Stream = WebService,
        Syvoto = None,
        Undefined = None,
    }
}
