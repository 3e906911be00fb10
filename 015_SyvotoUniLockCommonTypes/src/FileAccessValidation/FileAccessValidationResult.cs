/*
 * Wraps a file-access check outcome as the result data of an asynchronous task, holding one
 * serialized status set by the only constructor.
 */
namespace Syvoto.UniLock.Common.Types.FileAccessValidation
{
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.AsyncTasks;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class FileAccessValidationResult : IAsyncTaskData
    {
        public FileAccessValidationResult(FileAccessStatus result)
        {
            this.Result = result;
        }

        [DataMember]
        public FileAccessStatus Result { get; private set; }
    }
}
