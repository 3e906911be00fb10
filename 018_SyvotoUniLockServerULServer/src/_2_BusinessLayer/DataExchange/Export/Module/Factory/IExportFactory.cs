using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    /// <summary>
    /// Supplies each stage of an export: driver engine, task approver, data creator, task
    /// converter, output writer and receiver.
    /// </summary>
    public interface IExportFactory
    {
        /// <summary>
        /// Passes out a receiving instance to be used for export.
        /// </summary>
        IDriverEngine GetDriverEngine();

        /// <summary>
        /// Passes out a TaskApprover interface instance based on the output format type.
        /// </summary>
        ITaskApprover GetTaskApprover();

        /// <summary>
        /// Passes a CustomerSpecificDataGenerator instance based on the output format type.
        /// </summary>
        IExportDataCreater GetDataCreater();

        /// <summary>
        /// Passes out a TaskConverter instance based on the output format type.
        /// </summary>
        ITaskConverter GetTaskConverter();

        /// <summary>
        /// Returns the writer type that IDriverSpecificFormat.Write takes.
        /// </summary>
        IOutputWriter GetOutputWriter();

        IReceiver GetReceiver();
    }
}
