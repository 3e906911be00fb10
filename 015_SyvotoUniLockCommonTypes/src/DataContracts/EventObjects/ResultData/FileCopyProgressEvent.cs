/*
 * Carries the progress of a file copy as a serializable poller event and async task payload: total
 * and copied byte counts, the file being copied and a status, starting at zero, empty and
 * FileCopyStatus.None.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class FileCopyProgressEvent
    : IPollerEventDataContainer, IAsyncTaskData
  {
    #region Constructor(s)
    public FileCopyProgressEvent()
    {
      BytesToCopy             = 0;
      BytesCopied             = 0;
      CurrentFilename         = string.Empty;
      Status                  = FileCopyStatus.None;
    }
    #endregion Constructor(s)

    #region DateMembers
    [DataMember]
    public long BytesToCopy;
    [DataMember]
    public long BytesCopied;
    [DataMember]
    public string CurrentFilename;
    [DataMember]
    public FileCopyStatus Status;
    #endregion DataMembers
  }
}
