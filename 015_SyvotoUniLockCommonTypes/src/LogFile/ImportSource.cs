/*
 * Lists the import source kinds with explicit numbering starting at 1, so the default value 0
 * names no member.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    public enum ImportSource
    {
        [EnumMember]
        AccessDatabase = 1,

        [EnumMember]
        XmlFile,

        [EnumMember]
        XmlDataStream,

        /// <summary>
        /// CsvFile is pinned to 5, so 4 is unused and the later members run from MsExchangeServer =
        /// 6 to Pronestor = 10.
        /// </summary>
        [EnumMember]
        CsvFile = 5,

        [EnumMember]
        MsExchangeServer,

        [EnumMember]
        Conventus,

        [EnumMember]
        Winkas,

        [EnumMember]
        ActiveDirectory,

        [EnumMember]
        Pronestor
    }
}
