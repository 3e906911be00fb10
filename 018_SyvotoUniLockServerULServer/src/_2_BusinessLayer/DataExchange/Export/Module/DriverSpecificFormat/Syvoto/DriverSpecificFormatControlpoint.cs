/*
 * Builds the "Door" Task folder for a control point, with two optional filters controlling what
 * goes in. The header filter governs the Name, Mode and IdentificationField properties. The master
 * data filter governs the nested "Identification" folder. The name is added unless the header
 * filter is OnlyUse. Mode and IdentificationField are added only when a header filter is present
 * and set to Disabled. The identification folder is added only when the header filter is Disabled
 * or UseDscMasterdata and the master data filter is not OnlyUse. Its content is either the full
 * polling and key table data or just the id number.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
// ReSharper disable ReplaceAutoPropertyWithComputedProperty

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto

{
    public class DriverSpecificFormatControlpoint : DriverSpecificFormatFolder
    {
        public DriverSpecificFormatControlpoint(ExportTaskControlPoint task, ExportFilters filters)
            : base("Door", DriverSpecificFormatType.Task)
        {
            ConvertTask(task, filters);
        }

        protected void ConvertTask(ExportTaskControlPoint task, ExportFilters filters)
        {
            // GetFilter can yield null, and every branch below treats a missing filter as a case
            // of its own.
            var dsiHeaderFilter = filters.GetFilter<IExportDriverSetupHeaderData>();
            var dieMasterdataFilter = filters.GetFilter<IExportDriverSetupMasterData>();

            // A null or empty name is never exported; OnlyUse on the header suppresses the name as
            // well.
            if (dsiHeaderFilter is null || dsiHeaderFilter.FilterUse != ExportFilterSettings.OnlyUse)
            {
                if (!string.IsNullOrEmpty(task.Name))
                {
                    Add(new DriverSpecificFormatData("Name", GetNodeList(NODE_LIST_VALUE, task.Name),
                        DriverSpecificFormatType.Property));
                }
            }

            // Without a header filter the folder ends up holding at most the Name property, with
            // no identification data.
            if (dsiHeaderFilter != null)
            {
                // Any other header setting, such as OnlyUse, adds nothing beyond what was decided
                // above.
                switch (dsiHeaderFilter.FilterUse)
                {
                        case ExportFilterSettings.Disabled:
                            Add(new DriverSpecificFormatData("Mode", GetNodeList(NODE_LIST_VALUE, task.Mode.ToString()),
                                DriverSpecificFormatType.Property));
                            Add(new DriverSpecificFormatData("IdentificationField", GetNodeList(NODE_LIST_VALUE, "Name"),
                                DriverSpecificFormatType.Property));
                            AddIdentificationData(task, dieMasterdataFilter);
                            break;
                        // The log export uses this path, with both filters set to
                        // UseDscMasterdata, so its nested control points carry only the id number.
                        case ExportFilterSettings.UseDscMasterdata:
                            AddIdentificationData(task, dieMasterdataFilter);
                            break;
                }
            }
        }

        private void AddIdentificationData(ExportTaskControlPoint task,
            ExportFilter<IExportDriverSetupMasterData> filter)
        {
            // OnlyUse on the master data filter drops the identification folder entirely.
            if (filter is null || filter.FilterUse != ExportFilterSettings.OnlyUse)
            {
                DriverSpecificFormatFolder identificationData = GetIdentificationData(task, filter);
                if (identificationData != null)
                {
                    Add(identificationData);
                }
            }
        }

        private DriverSpecificFormatFolder GetIdentificationData(ExportTaskControlPoint task,
            ExportFilter<IExportDriverSetupMasterData> filter)
        {
            var identificationData = new DriverSpecificFormatFolder("Identification",
                DriverSpecificFormatType.PropertyFolder);
            // A missing or Disabled master data filter gives the full data. UseDscMasterdata gives
            // the reduced form. Any other setting leaves the folder empty, though the caller still
            // adds it.
            if (filter is null || filter.FilterUse == ExportFilterSettings.Disabled)
            {
                AddAllIdentificationData(task, identificationData);
            }
            else if (filter.FilterUse == ExportFilterSettings.UseDscMasterdata)
            {
                AddFilteredIdentificationData(task, identificationData);
            }

            return identificationData;
        }

        private void AddFilteredIdentificationData(ExportTaskControlPoint task, DriverSpecificFormatFolder userDataFolder)
        {
            // The reduced form keeps only the control point's LID, under the key "IDNumber".
            userDataFolder.Add(new DriverSpecificFormatData("Polling", GetNodeList("IDNumber", task.LID.ToString()),
                DriverSpecificFormatType.Property));
        }

        private void AddAllIdentificationData(ExportTaskControlPoint task, DriverSpecificFormatFolder userDataFolder)
        {
            // Each property node holds several pairs. Polled and the key table values use their
            // ToString, so a true flag is exported as "True". Location goes out unconverted.
            userDataFolder.Add(new DriverSpecificFormatData("Polling",
                GetNodeList("Polled", task.Polled.ToString(), "Location", task.Location,
                    "IDNumber",
                    task.LID.ToString()),
                DriverSpecificFormatType.Property));

            userDataFolder.Add(new DriverSpecificFormatData("KeyTable",
                GetNodeList("PinCodePossible", task.PinCodePossible.ToString(),
                    "RamModuleInstalled", task.RamModuleInstalled.ToString(),
                    "MaxNumberOfKeys", task.MaxNumberOfKeys.ToString()),
                DriverSpecificFormatType.Property));
        }
    }
}
