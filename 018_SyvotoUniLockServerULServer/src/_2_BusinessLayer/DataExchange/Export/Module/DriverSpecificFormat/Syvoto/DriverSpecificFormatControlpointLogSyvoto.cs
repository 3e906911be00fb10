/*
 * Converts one control point log entry into a "ControlpointLog" Task folder. The log number and
 * optional log type go out as numeric value plus enum name, then PC time and description. Door
 * time, security levels, alarm and out-reader flags, and the star number for star input events
 * follow only when they apply. Nested control point and person folders come last, and both receive
 * the same filters.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto

{
    public class DriverSpecificFormatControlpointLogSyvoto : DriverSpecificFormatFolder
    {
        /// <summary>
        /// Only these two log numbers export a StarNumber property.
        /// </summary>
        private readonly HashSet<PollingLogNumber> m_StarInputs = new HashSet<PollingLogNumber>()
        {
            PollingLogNumber.LogEvent_StarInput_Plus,
            PollingLogNumber.LogEvent_StarInput_Minus,
        };

        public DriverSpecificFormatControlpointLogSyvoto(ExportTaskControlpointLog task, ExportFilters filters)
            : base("ControlpointLog", DriverSpecificFormatType.Task)
        {
            ConvertTask(task, filters);
        }

        protected void ConvertTask(ExportTaskControlpointLog task, ExportFilters filters)
        {
            // Value is the enum's integer and Text its name, giving the reader both forms.
            Add(new DriverSpecificFormatData("LogNumber",
                GetNodeList(NODE_LIST_VALUE, ((int) task.LogEntry.LogNumber).ToString(), "Text",
                    task.LogEntry.LogNumber.ToString()),
                DriverSpecificFormatType.Property));

            if (task.LogType.HasValue)
            {
                Add(new DriverSpecificFormatData("LogType",
                    GetNodeList(NODE_LIST_VALUE, ((int) task.LogType).ToString(), "Text", task.LogType.ToString()),
                    DriverSpecificFormatType.Property));
            }


            // Both timestamps go through FormatUtils.FormatTime_XSD, so PC time and door time
            // share one text format.
            Add(new DriverSpecificFormatData("PCTime",
                GetNodeList(NODE_LIST_VALUE, FormatUtils.FormatTime_XSD(task.LogEntry.PcDateTime)),
                DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Description", GetNodeList(NODE_LIST_VALUE, task.Description),
                DriverSpecificFormatType.Property));

            // Door time is optional; the cast runs only once the value is known to be present.
            if (task.LogEntry.ControlPointDateTime != null)
            {
                Add(new DriverSpecificFormatData("DoorTime",
                    GetNodeList(NODE_LIST_VALUE,
                        FormatUtils.FormatTime_XSD((DateTime) task.LogEntry.ControlPointDateTime)),
                    DriverSpecificFormatType.Property));
            }

            AddSecurityLevel(task);

            // These flags are added only when true, so when present their value is always "True".
            if (task.LogEntry.IsAlarm)
            {
                Add(new DriverSpecificFormatData("IsAlarm", GetNodeList(NODE_LIST_VALUE, task.LogEntry.IsAlarm.ToString()),
                    DriverSpecificFormatType.Property));
            }

            if (task.LogEntry.IsOutReader)
            {
                Add(new DriverSpecificFormatData("OutReader",
                    GetNodeList(NODE_LIST_VALUE, task.LogEntry.IsOutReader.ToString()),
                    DriverSpecificFormatType.Property));
            }

            // Compares against the star input set above; every other log number omits StarNumber.
            if (m_StarInputs.Contains(task.LogEntry.LogNumber))
            {
                Add(new DriverSpecificFormatData("StarNumber",
                    GetNodeList(NODE_LIST_VALUE, task.LogEntry.StarNumber.ToString()),
                    DriverSpecificFormatType.Property));
            }

            // Filters are passed on unchanged, so the header and master data rules of the control
            // point folder apply to this nested one.
            if (!(task.Controlpoint is null))
            {
                Add(new DriverSpecificFormatControlpoint(task.Controlpoint, filters));
            }

            if (!(task.Person is null))
            {
                Add(new DriverSpecificFormatPersonSyvoto(task.Person, filters));
            }
        }

        private void AddSecurityLevel(ExportTaskControlpointLog task)
        {
            // With neither level known, no SecurityLevel node is created.
            if ((task.LogEntry.SecurityLevel == null) && (task.LogEntry.PreviousSecurityLevel == null))
            {
                return;
            }

            var values = new List<KeyValuePair<string, string>>();
            
            // Each level is optional on its own, so the node can hold "Current", "Previous" or
            // both, each as a hex string.
            if (task.LogEntry.SecurityLevel.HasValue)
            {
                values.Add(new KeyValuePair<string, string>("Current", ConvertUtil.ConvertToHexString(task.LogEntry.SecurityLevel.Value)));
            }
            if (task.LogEntry.PreviousSecurityLevel.HasValue)
            {
                values.Add(new KeyValuePair<string, string>("Previous", ConvertUtil.ConvertToHexString(task.LogEntry.PreviousSecurityLevel.Value)));
            }
            if (values.Count > 0)
            {
                Add(new DriverSpecificFormatData("SecurityLevel", values, DriverSpecificFormatType.Property));
            }
        }
    }
}
