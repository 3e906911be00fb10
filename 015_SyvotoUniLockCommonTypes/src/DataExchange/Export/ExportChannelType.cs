
/*
 * Lists the export channel kinds as enum values. Many of the later names reuse an earlier member's
 * number rather than taking a new one, so several names can stand for the same channel.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export
{
    public enum ExportChannelType
    {
        None,

        UniLockLog,

        UniLockObject,

        Nortec,

        TransactionRegistration,

        AccessRegistration,

        Salto,

        Nox,

        Sia,

        /// <summary>
        /// Test is pinned to 100, so Any and Dialog count on to 101 and 102, and the explicit
        /// numbers below continue from 103.
        /// </summary>
        Test = 100,

        Any,

        Dialog,
        // Values that callers use and the list above lacks.
        BroadcastUdpDataRequest = 103,
        Communique = 104,
        ControlId = 105,
        Custom = 106,
        InterBond = 107,
        /// <summary>
        /// A name assigned from another member shares that member's number. Converting such a value
        /// back to text may give either name, and a switch cannot have case labels for both.
        /// </summary>
        LiveMessageUserProfiles = Nox,
        LivePersonDataRequest = UniLockObject,
        NortecValues = Nortec,
        OutReaderControl_OutData = UniLockLog,
        SafetyIntegration = Nortec,
        SiaHalle = Sia,
        SiaSecurityAccounts = Sia,
        SupremaMultiBio = 115,
        SwanWebApi = 116,
        SyvotoEmployeesValues = UniLockLog,
        SyvotoLog = None,
        SyvotoLogsValues = UniLockLog,
        SyvotoObjectValues = UniLockObject,
        SyvotoObjects = UniLockObject,
        TestExport = Test,
        Undefined = None,
        UniLockObjects = UniLockObject,
        UnilinkDll = 125,
        Unknown = None,
        WebApi = 127,
        WebService = UniLockObject,
        WebServiceSoap = Nortec,
        WebServiceToPhg = 130,
    }
}
