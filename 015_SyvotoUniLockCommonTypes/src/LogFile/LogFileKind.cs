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
        // Other spellings that callers use for the members above.
        WebAPI = WebApi,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ConversionDatabase = 4,
        [EnumMember]
        Task = 5,
    }
}
