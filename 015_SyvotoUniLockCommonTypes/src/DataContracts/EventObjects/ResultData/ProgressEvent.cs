/*
 * Reports the progress of an operation as a poller event: percentage done, an error class and
 * message, a user-facing message, the operation type and subtype, a database-operation result and
 * an attached object of any type.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  /// <summary>
  /// Event reporting the progress of an operation.
  /// </summary>
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ProgressEvent
    : IPollerEventDataContainer
  {
    public ProgressEvent()
    {
		  // A new event starts as a Backup operation in the Started state at 0 percent, with error
		  // class 0, subtype 0 and empty messages.
		  PercentageCompleted= 0;
		  ErrorClass     = 0;
		  ErrorMessage   = UserMessage     = string.Empty;
		  ProgressEventType = ProgressType.Backup;
		  ProgressSubType = 0;
		  ProgressResult = Types.DbTypes.DatabaseOperation.Result.Started;
      UserObject     = null;
    }

    [DataMember]
    public int PercentageCompleted;

    [DataMember]
    public int ErrorClass;
    [DataMember]
    public string ErrorMessage;
    [DataMember]
    public string UserMessage;

    [DataMember]
    public ProgressType ProgressEventType;

    [DataMember]
    public int ProgressSubType;
    [DataMember]
    public Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation.Result ProgressResult;

    [DataMember]
    public Object UserObject;
  }
}
