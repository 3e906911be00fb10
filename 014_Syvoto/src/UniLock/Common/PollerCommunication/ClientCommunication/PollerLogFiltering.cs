using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources.Filtering;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.PollerCommunication.ClientCommunication
{
    /// <summary>
    /// Shows the poller's activity logs of the checked kinds. A log's kind is the one the log list
    /// colours it by: alarm first, then info for logs that are not saved, then system (PC),
    /// operator or control point, and info for any other log type.
    /// </summary>
    public class PollerLogFiltering : BindingSourceFiltering<PollerLogFilteringSetup, LDLogEntry, Expression<Func<LDLogEntry, bool>>>
    {
        public PollerLogFiltering()
            : this(true, true, true, true, true)
        {
        }

        public PollerLogFiltering(bool systemLogs, bool controlPointLogs, bool operatorLogs, bool infoLogs, bool alarmLogs)
            : base(new PollerLogFilteringSetup(systemLogs, controlPointLogs, operatorLogs, infoLogs, alarmLogs))
        {
        }

        protected override LDLogEntry GetValidItem(BindingSource bindingSource)
        {
            var items = new BindingSourceItems(bindingSource);
            for (int index = 0; index < bindingSource.Count && items.GetNextItem(out LDLogEntry log); index++)
            {
                if (m_FilterSetup.IsShown(log))
                {
                    return log;
                }
            }
            return null;
        }

        /// <summary>
        /// Null (no filter) when every kind is checked.
        /// </summary>
        protected override Expression<Func<LDLogEntry, bool>> GetFilter()
        {
            PollerLogFilteringSetup setup = m_FilterSetup;
            if (setup.SystemLogs && setup.ControlPointLogs && setup.OperatorLogs && setup.InfoLogs && setup.AlarmLogs)
            {
                return null;
            }
            return log => setup.IsShown(log);
        }
    }

    /// <summary>
    /// Which kinds of poller logs are shown; fixed once made.
    /// </summary>
    public class PollerLogFilteringSetup : IBindingSourceFilteringSetup
    {
        public PollerLogFilteringSetup(bool systemLogs, bool controlPointLogs, bool operatorLogs, bool infoLogs, bool alarmLogs)
        {
            SystemLogs = systemLogs;
            ControlPointLogs = controlPointLogs;
            OperatorLogs = operatorLogs;
            InfoLogs = infoLogs;
            AlarmLogs = alarmLogs;
        }

        public bool SystemLogs { get; private set; }
        public bool ControlPointLogs { get; private set; }
        public bool OperatorLogs { get; private set; }
        public bool InfoLogs { get; private set; }
        public bool AlarmLogs { get; private set; }

        public bool IsShown(LDLogEntry log)
        {
            if (log.IsAlarm)
            {
                return AlarmLogs;
            }
            if (!log.SaveToLog)
            {
                return InfoLogs;
            }
            switch (log.Logtype)
            {
                case LogType.PC:
                    return SystemLogs;
                case LogType.Operator:
                    return OperatorLogs;
                case LogType.ControlPoint:
                    return ControlPointLogs;
                default:
                    return InfoLogs;
            }
        }
    }
}
