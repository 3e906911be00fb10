/*
 * Concrete factory for UniLock object export. The constructor builds one ExportFilters set, and
 * the task approver and the data creator both receive that same instance, so tasks are approved
 * and their data created under the same filters. The converter combines a fresh data creator with
 * the base class's output writer.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public class ExportFactoryUniLockObjectExport : ExportFactoryUniLockExport
    {
        /// <summary>
        /// Filled once in the constructor and shared by every approver and data creator this
        /// factory makes.
        /// </summary>
        private readonly ExportFilters m_Filters;
        public ExportFactoryUniLockObjectExport(ExportDriverSetup setup, PollerUserAccount pollerAccount)
            : base(setup, pollerAccount)
        {
            m_Filters = new ExportFilters();
            // The header-data filter applies to everything and is built with a null setting.
            m_Filters.Add(new ExportFilter<IExportDriverSetupHeaderData>(ExportFilterSettings.ApplyToEverything, null));
            // Person-group and access-right filters use the setup's selection; the setup may lack
            // either interface, giving a null setting.
            m_Filters.Add(new ExportFilter<IExportDriverSetupPersonGroups>(ExportFilterSettings.ApplyToLocks, setup as IExportDriverSetupPersonGroups));
            m_Filters.Add(new ExportFilter<IExportDriverSetupAccessRights>(ExportFilterSettings.ApplyToLocks, setup as IExportDriverSetupAccessRights));
        }

        public override ITaskApprover GetTaskApprover()
        {
            return new TaskApproverUniLockObjectExport(m_Filters);
        }

        public override IExportDataCreater GetDataCreater()
        {
            return new ExportDataCreaterUniLockObjects(m_Filters);
        }

        public override ITaskConverter GetTaskConverter()
        {
            // Each call builds a new data creator over the shared filters and a new output writer.
            return new TaskConverterUniLockObjects(GetDataCreater(), GetOutputWriter());
        }
    }
}
