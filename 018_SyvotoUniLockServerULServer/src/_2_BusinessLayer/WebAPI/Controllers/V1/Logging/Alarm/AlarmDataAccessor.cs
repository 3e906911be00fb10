/*
 * Serves the alarm endpoints. LoadAlarms reads the activity log handler's alarm logs, keeps the
 * entries flagged as alarms and maps each one to a LogDto. ClearAlarms hands the given ids and the
 * request's session info back to the handler for reset. The includeDescription query parameter
 * decides whether descriptions are mapped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Alarm
{
    public class AlarmDataAccessor : DataAccessorBase, IAlarmDataAccessor
    {
        #region Constructor

        public AlarmDataAccessor(IActivityLogHandler activityLogHandler, ILogDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.LogEntry)
        {
            ActivityLogHandler = activityLogHandler;
            Mapper = mapper;
        }

        #endregion




        #region Properties
        public IActivityLogHandler ActivityLogHandler { get; set; }
        public ILogDtoMapper Mapper { get; set; }
        #endregion




        #region Methods

        public List<LogDto> LoadAlarms(IEnumerable<KeyValuePair<string, string>> query, CancellationToken cancellationToken = default)
        {
            ActivityLogHandler.GetAlarmLogs(out var alarmLogs, out var alarmLogsBy, out var alarmLogStatistic);
            // A null log collection gives null rather than an empty list; the controller turns
            // that into an empty list.
            if (alarmLogs == null)
                return null;

            // The null-conditional chain drops null entries and null values as well as entries
            // that are not alarms.
            var alarms = alarmLogs.Where(x => x?.Value?.IsAlarm == true);
            if(alarms == null)
                return null;

            // ShouldIncludeDescription runs inside the lambda, so the query is read once per
            // alarm.
            return alarms.Select(x => Mapper.MapToDto(x.Value, ShouldIncludeDescription(query))).ToList();
        }


        public void ClearAlarms(IEnumerable<long> logIds)
        {
            // Session info is built from the Client and OwinRequest held by the base class.
            ActivityLogHandler.ResetAlarmLogs(logIds.ToList(), Utility.GetSessionInfo(Client, OwinRequest));
        }

        private bool ShouldIncludeDescription(IEnumerable<KeyValuePair<string, string>> query)
        {
            var descriptionQuery = Utility.GetQueryParam(query, "includeDescription");
            // A missing, blank or unparsable value such as "yes" gives false; "true" in any letter
            // case gives true.
            if (string.IsNullOrWhiteSpace(descriptionQuery) || !bool.TryParse(descriptionQuery, out var result))
                return false;

            return result;
        }

        #endregion
    }
}
