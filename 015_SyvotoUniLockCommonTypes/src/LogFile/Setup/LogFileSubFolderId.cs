/*
 * Identifies a log subfolder: None is -1, Conversion 0 and ChannelA to ChannelD 1 to 4, so
 * default(LogFileSubFolderId) is Conversion, not None.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile.Setup
{
    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum LogFileSubFolderId
    {
        [EnumMember]
        None = -1,
        [EnumMember]
        Conversion = 0,
        [EnumMember]
        ChannelA = 1,
        [EnumMember]
        ChannelB = 2,
        [EnumMember]
        ChannelC = 3,
        [EnumMember]
        ChannelD = 4
    }
}
