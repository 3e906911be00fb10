using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    /// <summary>
    /// Members are implicitly numbered from 0, so inserting one in the middle shifts every later
    /// value; add new kinds at the end.
    /// </summary>
    public enum DataStorageType
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        SqlDatabase,
        [EnumMember]
        AccessDatabase,
        [EnumMember]
        XmlFile,
        [EnumMember]
        XmlDataStream,
        [EnumMember]
        CsvFile,
        [EnumMember]
        MsExchangeServer,
        [EnumMember]
        Conventus,
        [EnumMember]
        Winkas,
        [EnumMember]
        ActiveDirectory,
        [EnumMember]
        Pronestor,
        // Other spellings that callers use for the members above.
        CSVFile = CsvFile,
        XMLDataStream = XmlDataStream,
        XMLFile = XmlFile,
        // Values that callers use and the list above lacks.
        [EnumMember]
        AccessDB = 11,
        [EnumMember]
        ActiveDirectoryLdap = 12,
        [EnumMember]
        Api = 13,
        [EnumMember]
        ConventusWebhook = 14,
        [EnumMember]
        DataExchangePronestor = 15,
        [EnumMember]
        File = 16,
        [EnumMember]
        FileCsv = 17,
        [EnumMember]
        FileXml = 18,
        [EnumMember]
        MsAccdDb = 19,
        [EnumMember]
        SapWebservice = 20,
        [EnumMember]
        SqlDb = 21,
        [EnumMember]
        SqlLog = 22,
        [EnumMember]
        Stream = 23,
        [EnumMember]
        TextStream = 24,
        Undefined = Unknown,
        [EnumMember]
        UniLockDatabase = 26,
        [EnumMember]
        WinkasJsonData = 27,
        [EnumMember]
        WinkasWebservice = 28,
    }
}
