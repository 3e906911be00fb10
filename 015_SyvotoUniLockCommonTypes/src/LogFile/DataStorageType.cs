/*
 * Lists data storage kinds, numbered by position from Unknown 0 to Pronestor 10; the names after
 * the comments are aliases of those values, and the added members carry explicit numbers 13, 16,
 * 22, 24 and 26.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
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
        AccessDB = AccessDatabase,
        ActiveDirectoryLdap = ActiveDirectory,
        /// <summary>
        /// Added members need explicit numbers: an unnumbered member takes the previous member's
        /// value plus one, so one placed after AccessDB (2) would become 3, the same value as
        /// XmlFile.
        /// </summary>
        [EnumMember]
        Api = 13,
        ConventusWebhook = Conventus,
        DataExchangePronestor = Pronestor,
        [EnumMember]
        File = 16,
        FileCsv = CsvFile,
        FileXml = XmlFile,
        MsAccdDb = AccessDatabase,
        SapWebservice = Pronestor,
        SqlDb = SqlDatabase,
        [EnumMember]
        SqlLog = 22,
        Stream = XmlDataStream,
        [EnumMember]
        TextStream = 24,
        Undefined = Unknown,
        [EnumMember]
        UniLockDatabase = 26,
        WinkasJsonData = Winkas,
        WinkasWebservice = Winkas,
    }
}
