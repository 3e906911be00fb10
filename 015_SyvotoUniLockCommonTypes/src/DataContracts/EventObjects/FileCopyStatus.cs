using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Progress of a file copy; zero, the default, means no copy has begun.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum FileCopyStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Started = 1,
        [EnumMember]
        Done = 2,
        [EnumMember]
        Error = 3,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Completed = 4,
        [EnumMember]
        Copying = 5,
        Failed = Error,
        [EnumMember]
        FileCopy = 7,
    }
}
