/*
 * Builds the pipeline for a file export written as semicolon-separated text in ISO-8859-1. Besides
 * the file path and poller account, the constructor reads the setup's operator profiles, user
 * profiles and two key-code flags. It also builds one ExportFilters list that every task approver
 * and data creater from this factory share. GetTaskConverter joins a new data creater to a new CSV
 * writer, which wraps a new file receiver.
 */
using System;
using System.Text;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nox;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public class ExportFactoryNox : ExportFactory, IExportFactory
    {
        #region Fields

        /// <summary>
        /// Each of these three interface fields is null when the setup does not implement that
        /// interface, because of the as casts in the constructor.
        /// </summary>
        private readonly IExportDriverSetupNoxOperatorProfiles m_OperatorProfiles;
        private readonly IExportDriverSetupNoxUserProfiles m_UserProfiles;
        private readonly IExchangeDriverSetupFilePath m_FilePath;
        private readonly PollerUserAccount m_PollerAccount;

        /// <summary>
        /// Both flags are computed once from the setup by the base helpers and then passed to each
        /// data creater.
        /// </summary>
        private readonly Boolean m_InvertKeyData;
        private readonly Boolean m_NullMostSignificantBit;

        private readonly ExportFilters m_Filters;

        #endregion
        public ExportFactoryNox(ExportDriverSetup setup, PollerUserAccount pollerAccount) : base(setup.Info, setup.ChannelType, setup.OutputFormat)
        {
            m_FilePath = setup as IExchangeDriverSetupFilePath;
            m_OperatorProfiles = setup as IExportDriverSetupNoxOperatorProfiles;
            m_UserProfiles = setup as IExportDriverSetupNoxUserProfiles;
            m_PollerAccount = pollerAccount;

            m_InvertKeyData = GetInverKeyCode(setup);
            m_NullMostSignificantBit = GetNullMostSignificantBit(setup);

            // Starts from an empty filter list and adds two filters, both built with AllSettings:
            // one over the setup's master data interface and one over its user profile interface.
            m_Filters = new ExportFilters(new IExportFilter[] { });
            m_Filters.Add(new ExportFilter<IExportDriverSetupMasterData>(ExportFilterSettings.AllSettings, setup as IExportDriverSetupMasterData));
            m_Filters.Add(new ExportFilter<IExportDriverSetupNoxUserProfiles>(ExportFilterSettings.AllSettings, setup as IExportDriverSetupNoxUserProfiles));

        }

        #region Implementation of IExportFactory

        public IDriverEngine GetDriverEngine()
        {
            return new ExportDriverEngine(this, base.DriverInfo.Oid, this.ChannelType, base.DriverInfo.Id.ChannelNumber);
        }

        public ITaskApprover GetTaskApprover()
        {
            return new TaskApproverNox(m_Filters);
        }

        public IExportDataCreater GetDataCreater()
        {
            // GetProfileIdByPersonGroupOids is called again each time this method runs, so each
            // data creater receives the result of its own call.
            return new ExportDataCreaterNox(m_Filters, m_OperatorProfiles.OperatorProfiles,
                m_UserProfiles.GetProfileIdByPersonGroupOids(), m_InvertKeyData, m_NullMostSignificantBit);
        }

        public ITaskConverter GetTaskConverter()
        {
            return new TaskConverterNox(GetDataCreater(), GetOutputWriter());
        }

        public IOutputWriter GetOutputWriter()
        {
            // ISO-8859-1 is the single-byte Latin-1 encoding; the two boolean flags are passed to
            // OutputWriterCsv as given.
            return new OutputWriterCsv(GetReceiver(), ';', false, true, Encoding.GetEncoding("ISO-8859-1"));
        }


        /// <summary>Used to transfer the data output stream to an export file.</summary>
        public IReceiver GetReceiver()
        {
            return new ReceiverFile(m_FilePath, m_PollerAccount);
        }
        #endregion
    }
}
