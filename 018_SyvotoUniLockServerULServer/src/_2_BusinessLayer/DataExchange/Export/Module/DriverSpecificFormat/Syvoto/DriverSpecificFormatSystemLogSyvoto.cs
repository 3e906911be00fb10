/*
 * Turns one system-log export task into a "SystemLog" folder holding the log number (as both its
 * numeric value and enum name), the PC time, the description, an alarm flag, and, when the entry
 * has a person, a nested person folder. The person folder is built with a fixed filter set instead
 * of a configured one, so every log entry exports its person the same way.
 */
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto
{
    public class DriverSpecificFormatSystemLogSyvoto : DriverSpecificFormatFolder
    {        
        public DriverSpecificFormatSystemLogSyvoto(ExportTaskSystemLog task)
            : base("SystemLog", DriverSpecificFormatType.Task)
        {
            ConvertTask(task);
        }

        protected void ConvertTask(ExportTaskSystemLog task)
        {
            // The same LogNumber is written twice: cast to int as the value, and as its enum name
            // under "Text".
            Add(new DriverSpecificFormatData("LogNumber", GetNodeList(new string[] { NODE_LIST_VALUE, ((int)task.LogEntry.LogNumber).ToString(), "Text", task.LogEntry.LogNumber.ToString() }), DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("PCTime", GetNodeList(new string[] { NODE_LIST_VALUE, FormatUtils.FormatTime_XSD(task.LogEntry.PcDateTime) }), DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Description", GetNodeList(new string[] { NODE_LIST_VALUE, task.Description }), DriverSpecificFormatType.Property));
            // IsAlarm is written only when true, so a false alarm flag leaves the property out.
            if (task.LogEntry.IsAlarm)
            {
                Add(new DriverSpecificFormatData("IsAlarm", GetNodeList(new string[] { NODE_LIST_VALUE, task.LogEntry.IsAlarm.ToString() }), DriverSpecificFormatType.Property));
            }
            if (task.Person != null)
            {
                Add(new DriverSpecificFormatPersonSyvoto(task.Person, GetFilters()));
            }
        }

        /// <summary>
        /// Header and person groups are AllData, so the person gets its full path including name
        /// and groups, while master data is NoData, so UserData is left out. No access-rights
        /// filter is included, and the person code treats a null access-rights setup as exporting
        /// door rights and validity periods.
        /// </summary>
        private ExportFilters GetFilters()
        {
            ExportFilter<IExportDriverSetupHeaderData> headerFilter = new ExportFilter<IExportDriverSetupHeaderData>(ExportFilterSettings.AllData, null);
            ExportFilter<IExportDriverSetupMasterData> masterDataFilter = new ExportFilter<IExportDriverSetupMasterData>(ExportFilterSettings.NoData, null);
            ExportFilter<IExportDriverSetupPersonGroups> personGroupsFilter = new ExportFilter<IExportDriverSetupPersonGroups>(ExportFilterSettings.AllData, null);            

            
            return new ExportFilters(new IExportFilter[] { headerFilter, masterDataFilter, personGroupsFilter });
        }
    }
}
