using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// There are four log categories; any other LogType value throws.
    /// </summary>
    public class WebAPILogCategoryMapper
    {
        /// <summary>
        /// Info is the log type of the numbers LogTypeFromLog does not list (Unknown); a LogType
        /// outside the four cases throws instead of mapping.
        /// </summary>
        public static WebAPILogCategory MapToDto(LogType logType)
        {
            switch (logType)
            {
                case LogType.Info:
                    return WebAPILogCategory.Info;
                case LogType.ControlPoint:
                    return WebAPILogCategory.ControlPoint;
                case LogType.System:
                    return WebAPILogCategory.System;
                case LogType.Operator:
                    return WebAPILogCategory.Operator;
                default:
                    throw new ArgumentOutOfRangeException(nameof(logType), logType, null);
            }
        }
    }
}
