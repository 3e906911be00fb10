/*
 * Starts at 1, so Xml is 1, Log 2, and 0 matches no member.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    public enum LogFileType
    {
        [EnumMember]
        Xml = 1,
        [EnumMember]
        Log
    }
}
