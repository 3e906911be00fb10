/*
 * Builds the export pipeline objects for one access-registration export channel, taking driver
 * info, channel type and output format from the setup through the ExportFactory base. Each Get
 * method returns a new instance on every call. GetTaskConverter joins a fresh data creater to a
 * fresh output writer, and that writer wraps a fresh file receiver, so each converter has its own
 * chain from writer to file. The file path and poller account captured in the constructor are the
 * only state the receivers share.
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
    public class ExportFactoryAccessRegistration : ExportFactory, IExportFactory
    {
        #region Fields

        /// <summary>
        /// Null when the setup does not implement IExchangeDriverSetupFilePath, because of the as
        /// cast in the constructor; it is passed unchanged to every ReceiverFile.
        /// </summary>
        private readonly IExchangeDriverSetupFilePath m_FilePath;
        private readonly PollerUserAccount m_PollerAccount;

        #endregion
        public ExportFactoryAccessRegistration(ExportDriverSetup setup, PollerUserAccount pollerAccount) : base(setup.Info, setup.ChannelType, setup.OutputFormat)
        {
            m_FilePath = setup as IExchangeDriverSetupFilePath;
            m_PollerAccount = pollerAccount;
        }

        #region Implementation of IExportFactory

        public IDriverEngine GetDriverEngine()
        {
            // The engine receives this factory together with the driver's Oid and channel number,
            // both taken from the base DriverInfo.
            return new ExportDriverEngine(this, base.DriverInfo.Oid, this.ChannelType, base.DriverInfo.Id.ChannelNumber);
        }

        public ITaskApprover GetTaskApprover()
        {
            return new TaskApproverAccessRegistration();
        }

        public IExportDataCreater GetDataCreater()
        {
            return new ExportDataCreaterAccessRegistration();
        }

        public ITaskConverter GetTaskConverter()
        {
            return new TaskConverterAccessRegistration(GetDataCreater(), GetOutputWriter());
        }

        public IOutputWriter GetOutputWriter()
        {
            // Comma-separated output; the final false is passed to OutputWriterCsv as given,
            // whereas the Salto factory passes true in this position.
            return new OutputWriterCsv(GetReceiver(), ',', false);
        }


        /// <summary>Used to transfer the data output stream to an export file.</summary>
        public IReceiver GetReceiver()
        {
            return new ReceiverFile(m_FilePath, m_PollerAccount);
        }        
        #endregion
    }
}
