/*
 * Picks which database is meant: DataDB (0), LogDB (1) or Custom (2). All other names are unmarked
 * aliases. Those in the Log group equal LogDB, and every remaining one, such as MSSQL, Server or
 * Default, equals DataDB, so no alias selects Custom.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum DatabaseType
    {
        /// <summary>
        /// Because DataDB is 0, a default-initialised field compares equal to it and to each of its
        /// aliases.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        DataDB = 0,
        
        [System.Runtime.Serialization.EnumMember]
        LogDB, 
        
        [System.Runtime.Serialization.EnumMember]
        Custom,
        // Other spellings that callers use for the members above.
        Log = LogDB,
        LogDb = LogDB,
        UniLockLog = LogDB,
        ULLOG = LogDB,
        LOG = LogDB,
        Data = DataDB,
        UniLock = DataDB,
        MSSQL = DataDB,
        Sys = DataDB,
        Primary = DataDB,
        ULDB = DataDB,
        MsSql = DataDB,
        MSSql = DataDB,
        Workfile = DataDB,
        speedDB = DataDB,
        Mssql = DataDB,
        MetaData = DataDB,
        UserDb = DataDB,
        UnilockDB = DataDB,
        ULServerLicenceFacilityMssql = DataDB,
        MasterDb = DataDB,
        UniLockPrimary = DataDB,
        Default = DataDB,
        DATABASE = DataDB,
        UnilockDb = DataDB,
        ShiftService = DataDB,
        Server = DataDB,
        SQLServer = DataDB,
        UniLockMain = DataDB,
        /// <summary>
        /// In this enum, DAS is just another DataDB alias (0).
        /// </summary>
        DAS = DataDB,
        Operation = DataDB,
        Variable = DataDB,
        Instance = DataDB,
        MSSQL_UniLock = DataDB,
        DataDb = DataDB,
        SERVER_DB = DataDB,
        Online = DataDB,
        ULSQLSERVER = DataDB,
        SqlServer = DataDB,
        Operator = DataDB,
        Database00 = DataDB,
        UTDatabase = DataDB,
        Sql = DataDB,
        Devices = DataDB,
        UniLockServer = DataDB,
        UniLockDataBase = DataDB,
        COM = DataDB,
    }
}
