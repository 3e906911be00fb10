using System.Runtime.Serialization;
namespace Syvoto.UniLock.Common.Types.LogFile
{
    /// <summary>
    /// Members after Unknown are numbered 1, 2 and 3 implicitly.
    /// </summary>
    public enum LogFileObjectCatagory
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        UniLockObject,
        [EnumMember]
        DataStorage,
        [EnumMember]
        SubTask,
        // Values that callers use and the list above lacks.
        [EnumMember]
        OBJECT = 4,
    }
}
