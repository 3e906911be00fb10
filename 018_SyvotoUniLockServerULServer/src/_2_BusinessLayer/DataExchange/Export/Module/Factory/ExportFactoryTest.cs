/*
 * Builds a pipeline for testing an export channel. It uses the log export approver, data creater
 * and converter, writes through OutputWriterTest, and sends output to a file receiver built from
 * fixed values instead of the setup. Each Get method returns new instances.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public class ExportFactoryTest : ExportFactory, IExportFactory
    {
        /// <summary>
        /// Only the base class data is taken from the setup; nothing else from it is stored.
        /// </summary>
        public ExportFactoryTest(ExportDriverSetup setup)
            : base(setup.Info, setup.ChannelType, setup.OutputFormat)
        {

        }

        public IDriverEngine GetDriverEngine()
        {
            return new ExportDriverEngine(this, DriverInfo.Oid, ChannelType, DriverInfo.Id.ChannelNumber);
        }

        public ITaskApprover GetTaskApprover()
        {
            return new TaskApproverUniLockLogExport();
        }

        public IExportDataCreater GetDataCreater()
        {
            // The data creater is given null as its only argument.
            return new ExportDataCreaterUniLockLogs(null);
        }

        public ITaskConverter GetTaskConverter()
        {
            return new TaskConverterUniLockLogs(GetDataCreater(), GetOutputWriter());
        }



        public IOutputWriter GetOutputWriter()
        {
            return new OutputWriterTest(GetReceiver());
        }

        public IReceiver GetReceiver()
        {
            // The file path settings are built inline from fixed arguments with no poller account,
            // so any file path settings in the setup are not used here.
            return new ReceiverFile(new ExchangeDriverSetupFilePath(false, string.Empty, string.Empty, "TEST"), null);
        }
    }
}
