/*
 * Describes a sub-task as a log-file object: the base class gets the SubTask category and a name,
 * and this class keeps the sub-task's type in a read-only property.
 */
namespace Syvoto.UniLock.Common.Types.LogFile
{
    using System;
    using System.Runtime.Serialization;


    public class LogFileObjectDescriptionTask : LogFileObjectDescription
    {

        public LogFileObjectDescriptionTask(SubTaskType type, string name)
            : base(LogFileObjectCatagory.SubTask, name)
        {
            this.Type = type;
        }

        /// <summary>
        /// Passes an empty name, so only the type identifies the task.
        /// </summary>
        public LogFileObjectDescriptionTask(SubTaskType type)
            : this(type, string.Empty)
        { }

        // *** Members ------------------------------------------------------------------------------
        /// <summary>
        /// Get Task type.
        /// </summary>
        [DataMember]
        public SubTaskType Type { get; private set; }
    }
}
