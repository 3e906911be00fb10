using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    /// <summary>
    /// UnitTest is -1 so it stays outside the normal kinds, which count up from Unknown at 0.
    /// </summary>
    public enum LogFileKind
    {
        [EnumMember]
        UnitTest = -1,
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Import,
        [EnumMember]
        Maintenance,
        [EnumMember]
        WebApi,
    }
}
