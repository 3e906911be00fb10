using System.Collections.Generic;
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Alarm
{
    /// <summary>
    /// Alarm reads go through the activity log handler and are mapped to LogDto by Mapper.
    /// </summary>
    public interface IAlarmDataAccessor : IDataAccessor
    {
        IActivityLogHandler ActivityLogHandler { get; set; }
        ILogDtoMapper Mapper { get; set; }

        /// <summary>
        /// DEFAULT ACTION: return only those that hasn't been cleared yet
        /// read the alarm that are waiting for the UniLock indicator to read them.
        ///set query atIndicatorOnly: false if you want all the alarm that hasn't been cleared yet.
        /// </summary>
        List<LogDto> LoadAlarms(IEnumerable<KeyValuePair<string, string>> query,
            CancellationToken cancellationToken = new  CancellationToken());

        /// <summary>
        /// Clears by internal log ids, not GUIDs.
        /// </summary>
        void ClearAlarms(IEnumerable<long> logIds);
    }
}
