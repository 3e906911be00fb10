using System.Runtime.Serialization;
namespace Syvoto.UniLock.Common.Types.LogFile
{
    /// <summary>
    /// Explicit numbers keep stored sub task types stable if members are reordered.
    /// </summary>
    public enum SubTaskType
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        PersonDeletion = 1,
        [EnumMember]
        OperatorDeletion = 2,
        // Values that callers use and the list above lacks.
        DeleteLocktag = PersonDeletion,
        DeleteLooker = OperatorDeletion,
    }
}
