using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Object types the update steps tag the raw rows of the old tables with (the numbers the
    /// earlier update steps used for the same tables).
    /// </summary>
    internal static class ObjectTypes
    {
        public const uint Timetable = 12;
        public const uint ExceptionPeriod = 13;
        public const uint TableException = 322;
    }

    /// <summary>
    /// Object types of the raw rows of the setup tables.
    /// </summary>
    internal enum BaseTypeObjects : uint
    {
        LocalityConnection = 22,
        OperatorAccessRight = 30,
        ModemConnection = 31,
        ProgramSetupWindowActive = 32,
        ProgramSetupWindowAttributes = 33
    }

    /// <summary>
    /// Object types of the raw rows of the data contract tables.
    /// </summary>
    internal enum DataContractBaseType : uint
    {
        PictureFolder = 1,
        Environment = 2,
        AlarmSetup = 3,
        DasGroup = 4
    }

    /// <summary>
    /// Object types of the raw rows read through the data exchange tables.
    /// </summary>
    internal enum DataAccessFunction : uint
    {
        PersonDataAccess = 1,
        AccessRightDataAccess = 2,
        MsExchangeResourceDataAccess = 3,
        ConventusUnitDataAccess = 4,
        WinkasResourceDataAccess = 5,
        ActiveDirectoryGroupsDataAccess = 6,
        DataExchangePrimaryObjectsDataAccess = 7,
        DataExchangePrimaryObjectsPrioritizedDataAccess = 8,
        DataExchangeSubObjectsDataAccess = 9,
        DataExchangeSubObjectsPrioritizedDataAccess = 10
    }

    /// <summary>
    /// The ResourceType stored for an external resource: the values of DataExchangeExternalResourceType,
    /// which the data layer reads the column back as.
    /// </summary>
    internal enum ExternalResourceType
    {
        MicrosoftExchange = DataExchangeExternalResourceType.MsExchangeServerResource,
        Conventus = DataExchangeExternalResourceType.ConventusUnit,
        Winkas = DataExchangeExternalResourceType.WinkasResource,
        ActiveDirectory = DataExchangeExternalResourceType.ActiveDirectoryGroup
    }
}
