using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask
{
    /// <summary>
    /// Tasks compare through IEquatable. Mode is marked as a data member for serialization.
    /// </summary>
    public interface IExportTask : IEquatable<IExportTask>
    {
        [DataMember]
        ExportTaskModeEnum Mode { get; }
    }

    /// <summary>
    /// Unknown is zero, so a default task mode is Unknown.
    /// </summary>
    public enum ExportTaskModeEnum
    {
        Unknown = 0,
        Create = 1,
        Update = 2,
        Delete = 3,
        // Other spellings that callers use for the members above.
        Add = Create,
        Modify = Update,
        // A lock tag order: a key made active has its lock deleted, a key made inactive gets one.
        Activate = Delete,
        Deactivate = Create
    }
}
