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
        // Other spellings that callers use for the members above: the server's backup sends
        // Copying while the files are copied and Completed at the end, the editor's backup panel
        // reads them as FileCopy and Completed.
        Copying = Started,
        FileCopy = Started,
        Completed = Done,
        Failed = Error,
    }
}
