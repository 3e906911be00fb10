/*
 * Builds the pipeline for a file export written as semicolon-separated text. For an
 * ExportDriverSetupSalto, the constructor builds one filter list from the setup's field and person
 * group settings and picks the master data field used as user id. Both values are shared by every
 * task approver and data creater created later. GetTaskConverter joins a new data creater to a new
 * CSV writer over a new file receiver.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Salto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public class ExportFactorySalto : ExportFactory, IExportFactory
    {
        #region Fields

        private readonly IExchangeDriverSetupFilePath m_FilePath;
        private readonly ExportFilters m_Filters;
        /// <summary>
        /// Stays null unless the setup is an ExportDriverSetupSalto with at least one user id
        /// master data field.
        /// </summary>
        private readonly MasterDataField m_UserId;
        private readonly PollerUserAccount m_PollerAccount;
        #endregion
        public ExportFactorySalto(ExportDriverSetup setup, PollerUserAccount pollerAccount)
            : base(setup.Info, setup.ChannelType, setup.OutputFormat)
        {
            m_FilePath = setup as IExchangeDriverSetupFilePath;

            m_Filters = new ExportFilters(new IExportFilter[] { });
            m_Filters.Add(new ExportFilter<IExportDriverSetupSaltoFields>(ExportFilterSettings.AllSettings,
                setup as IExportDriverSetupSaltoFields));

            m_Filters.Add(new ExportFilter<IExportDriverSetupPersonGroups>(ExportFilterSettings.AllSettings,
                setup as IExportDriverSetupPersonGroups));

            
            m_PollerAccount = pollerAccount;
            var exportDriverSetupSalto = setup as ExportDriverSetupSalto;
            // Only the first master data field is used. With two configured fields, index 0 is
            // taken and the second is ignored; with none, the block is skipped and m_UserId stays
            // null. Enabled is set from MasterDataActive, so the data creater reads the active
            // state from the field itself.
            if (exportDriverSetupSalto != null && exportDriverSetupSalto.UserId.MasterDataFields.Count > 0)
            {
                m_UserId = exportDriverSetupSalto.UserId.MasterDataFields[0];
                m_UserId.Enabled = exportDriverSetupSalto.UserId.MasterDataActive;
            }
        }

        public IDriverEngine GetDriverEngine()
        {
            return new ExportDriverEngine(this, base.DriverInfo.Oid, ChannelType, base.DriverInfo.Id.ChannelNumber);
        }

        public ITaskApprover GetTaskApprover()
        {
            return new TaskApproverSalto(m_Filters);
        }

        public IExportDataCreater GetDataCreater()
        {
            // Both arguments are fields fixed at construction, so every data creater from this
            // factory gets the same filter list and user id field.
            return new ExportDataCreaterSalto(m_Filters, m_UserId);
        }

        public ITaskConverter GetTaskConverter()
        {
            return new TaskConverterSalto(GetDataCreater(), GetOutputWriter());
        }

        public IOutputWriter GetOutputWriter()
        {
            // Uses the same semicolon separator as the Nox writer, but passes true as the third
            // argument.
            return new OutputWriterCsv(GetReceiver(), ';', true);
        }

        /// <summary>Used to transfer the data output stream to an export file.</summary>
        public IReceiver GetReceiver()
        {
            return new ReceiverFile(m_FilePath, m_PollerAccount);
        }
    }
}
