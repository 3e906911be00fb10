/*
 * Builds the pipeline for an export sent over TCP to a primary and a backup host rather than to a
 * file. The constructor copies host names, port and per-account setups from an
 * ExportDriverSetupSia. It builds its filter list from new control point, system and operator log
 * filter objects, not from the setup. GetTaskConverter joins a new data creater, which is given
 * the poller objects finder, to a new writer over a new TCP client receiver.
 */
using System;

using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.TCP;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public class ExportFactorySia : ExportFactory, IExportFactory
    {
        #region Fields

        private readonly IPollerObjectsFinder m_PollerObjectsFinder;
        private readonly String m_PrimaryHostName;
        private readonly String m_BackupHostName;
        private readonly UInt32 m_PortNumber;
        /// <summary>
        /// The host names, port and account setups keep their default values (null or zero) when
        /// the setup is not an ExportDriverSetupSia, because they are assigned only inside the type
        /// check.
        /// </summary>
        private readonly ExportAccountSetupsSia m_AccountSetups;
        private readonly ExportFilters m_Filters;

        public ExportFactorySia(ExportDriverSetup setup, IPollerObjectsFinder pollerObjectsFinder)
            : base(setup.Info, setup.ChannelType, setup.OutputFormat)
        {
            var exportSetupSia = setup as ExportDriverSetupSia;
            if (exportSetupSia != null)
            {
                m_PrimaryHostName = exportSetupSia.PrimaryHostName;
                m_BackupHostName = exportSetupSia.BackupHostName;
                m_PortNumber = exportSetupSia.PortNumber;
                m_AccountSetups = new ExportAccountSetupsSia(exportSetupSia);
            }
            m_PollerObjectsFinder = pollerObjectsFinder;

            m_Filters = new ExportFilters(new IExportFilter[] { } );
            // All three filters use CaseInsensistive settings. The filter instances are created
            // once per factory and shared by every task approver it creates.
            m_Filters.Add(new ExportFilter<IFilterControlPointLogSia>(ExportFilterSettings.CaseInsensistive, new FilterControlPointLogSia()));
            m_Filters.Add(new ExportFilter<IFilterSystemLogSia>(ExportFilterSettings.CaseInsensistive, new FilterSystemLogSia()));
            m_Filters.Add(new ExportFilter<IFilterOperatorLogSia>(ExportFilterSettings.CaseInsensistive, new FilterOperatorLogSia()));

        }
        #endregion
            
        #region Implementation of IExportFactory

        public IDriverEngine GetDriverEngine()
        {
            return new ExportDriverEngine(this, base.DriverInfo.Oid, this.ChannelType, base.DriverInfo.Id.ChannelNumber);
        }

        public ITaskApprover GetTaskApprover()
        {
            // Unlike the approvers of the other factories, this one also receives the driver Oid.
            return new TaskApproverSia(m_Filters, base.DriverInfo.Oid);
        }

        public IExportDataCreater GetDataCreater()
        {
            return new ExportDataCreaterSia(m_PollerObjectsFinder, m_AccountSetups);
        }

        public ITaskConverter GetTaskConverter()
        {
            return new TaskConverterSia(GetDataCreater(), GetOutputWriter());
        }

        public IOutputWriter GetOutputWriter()
        {
            // Timeout and encoding are read from static members of ExportDriverSetupSia, so every
            // writer built here uses the same values whatever the individual setup holds.
            return new OutputWriterSia(GetReceiver(), ExportDriverSetupSia.OutputTimeout, ExportDriverSetupSia.OutputEncoding);
        }


        /// <summary>Used to transfer the data output stream to an export file.</summary>
        public IReceiver GetReceiver()
        {
            // One port number is passed alongside both host names.
            return new ReceiverTcpClient(m_PrimaryHostName, m_BackupHostName, m_PortNumber);
        }
        #endregion
    }
}
