/*
 * Concrete factory for UniLock log export. It pairs the log task approver with a log data creator
 * built from the master-data part of the setup, and GetTaskConverter joins a fresh data creator
 * with an output writer from the base class.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public class ExportFactoryUniLockLogExport : ExportFactoryUniLockExport
    {
        private readonly IExportDriverSetupMasterData m_MasterData;

        public ExportFactoryUniLockLogExport(ExportDriverSetup setup, PollerUserAccount pollerAccount)
            : base(setup, pollerAccount)
        {
            // Null when the setup does not implement IExportDriverSetupMasterData; the data
            // creator receives it as is.
            m_MasterData = setup as IExportDriverSetupMasterData;
        }

        public override ITaskApprover GetTaskApprover()
        {
            return new TaskApproverUniLockLogExport();
        }

        public override IExportDataCreater GetDataCreater()
        {
            return new ExportDataCreaterUniLockLogs(m_MasterData);
        }

        public override ITaskConverter GetTaskConverter()
        {
            // Each call creates a new data creator and a new writer, and through the writer a new
            // receiver.
            return new TaskConverterUniLockLogs(GetDataCreater(), GetOutputWriter());
        }
    }
}
