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
    }
}
