using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Filter
{
    /// <summary>
    /// The SIA filter of control point logs.
    /// </summary>
    public interface IFilterControlPointLogSia : IFilterDataApprover<ExportTaskControlpointLog>
    {
    }

    /// <summary>
    /// The SIA filter of system logs.
    /// </summary>
    public interface IFilterSystemLogSia : IFilterDataApprover<ExportTaskSystemLog>
    {
    }

    /// <summary>
    /// The SIA filter of operator logs.
    /// </summary>
    public interface IFilterOperatorLogSia : IFilterDataApprover<ExportTaskOperatorLog>
    {
    }
}
