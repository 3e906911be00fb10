/*
 * Builds the pipeline for a transaction registration file export, using OutputWriterConPro instead
 * of a CSV writer. Besides the base class data, the constructor keeps only the file path and
 * poller account. Each Get method creates new instances, and GetTaskConverter joins a new data
 * creater to a new writer over a new file receiver, so each converter has its own chain down to
 * the file.
 */
using Syvoto.UniLock.Common.Types;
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
    public class ExportFactoryTransactionRegistration : ExportFactory, IExportFactory
    {
        #region Fields

        /// <summary>
        /// Null when the setup does not implement IExchangeDriverSetupFilePath; it is handed
        /// unchanged to each ReceiverFile.
        /// </summary>
        private readonly IExchangeDriverSetupFilePath m_FilePath;
        private readonly PollerUserAccount m_PollerAccount;

        #endregion

        public ExportFactoryTransactionRegistration(ExportDriverSetup setup, PollerUserAccount pollerAccount) :
            base(setup.Info, setup.ChannelType, setup.OutputFormat)
        {
            m_FilePath = setup as IExchangeDriverSetupFilePath;
            m_PollerAccount = pollerAccount;
        }

        #region Implementation of IExportFactory

        public IDriverEngine GetDriverEngine()
        {
            return new ExportDriverEngine(this, base.DriverInfo.Oid, this.ChannelType, base.DriverInfo.Id.ChannelNumber);
        }

        public ITaskApprover GetTaskApprover()
        {
            // The approver and data creater take no arguments, so nothing from the setup reaches
            // them.
            return new TaskApproverTransactionRegistration();
        }

        public IExportDataCreater GetDataCreater()
        {
            return new ExportDataCreaterTransactionRegistration();
        }

        public ITaskConverter GetTaskConverter()
        {
            return new TaskConverterTransactionRegistration(GetDataCreater(), GetOutputWriter());
        }

        public IOutputWriter GetOutputWriter()
        {
            // Formatting is left to OutputWriterConPro here, whereas the access registration
            // factory writes CSV.
            return new OutputWriterConPro(GetReceiver());
        }


        /// <summary>Used to transfer the data output stream to an export file.</summary>
        public IReceiver GetReceiver()
        {
            return new ReceiverFile(m_FilePath, m_PollerAccount);
        }

        #endregion
    }
}
