/*
 * Converts the tag naming which numeric field a log element holds from the shared log contract
 * enum into its Web API counterpart. A single static switch pairs 29 source members with equally
 * named DTO members. Matching is by name, so the two enums' underlying numbers need not agree.
 * Values with no case, whether a member left out on purpose or an undefined integer cast to the
 * enum, stop the conversion with ArgumentOutOfRangeException instead of yielding a default, so the
 * caller sees the unmapped tag rather than a silently wrong one.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPILogNumberTypesMapper
    {
        /// <summary>
        /// Intentionally omits various ElementNumberValues which were decided not to be shown in UniLock Web API.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The element type is not mapped.</exception>
        public static WebAPILogNumberType MapToDto(ElementNumberValues elementType)
        {
            // Only the tag is translated. The numeric payload, such as a port or a count of
            // minutes, is not passed in, so this method never touches it.
            switch (elementType)
            {
                // Unknown maps to Unknown rather than throwing, so an unclassified element still
                // reaches the API as a valid tag.
                case ElementNumberValues.Unknown:
                    return WebAPILogNumberType.Unknown;
                case ElementNumberValues.ProgramBuild:
                    return WebAPILogNumberType.ProgramBuild;
                case ElementNumberValues.ProgramVersion:
                    return WebAPILogNumberType.ProgramVersion;
                case ElementNumberValues.ControlPointIdNumber:
                    return WebAPILogNumberType.ControlPointIdNumber;
                case ElementNumberValues.KeyCode:
                    return WebAPILogNumberType.KeyCode;
                case ElementNumberValues.ControlPointSecurityLevel:
                    return WebAPILogNumberType.ControlPointSecurityLevel;
                // There are two arm-time tags, one scoped to a control point and one not. Each
                // keeps its own DTO member, so the distinction survives the mapping.
                case ElementNumberValues.ControlPointArmTimeMinutesSinceMidnight:
                    return WebAPILogNumberType.ControlPointArmTimeMinutesSinceMidnight;
                case ElementNumberValues.ChecksumPC:
                    return WebAPILogNumberType.ChecksumPC;
                case ElementNumberValues.ChecksumControlPoint:
                    return WebAPILogNumberType.ChecksumControlPoint;
                case ElementNumberValues.LogCount:
                    return WebAPILogNumberType.LogCount;
                case ElementNumberValues.ControlPointInputNumber:
                    return WebAPILogNumberType.ControlPointInputNumber;
                case ElementNumberValues.ControlPointOutputNumber:
                    return WebAPILogNumberType.ControlPointOutputNumber;
                case ElementNumberValues.NumberOfOverflows:
                    return WebAPILogNumberType.NumberOfOverflows;
                case ElementNumberValues.ChecksumValueBefore:
                    return WebAPILogNumberType.ChecksumValueBefore;
                case ElementNumberValues.ChecksumValueAfter:
                    return WebAPILogNumberType.ChecksumValueAfter;
                case ElementNumberValues.ArmTimeMinutesSinceMidnight:
                    return WebAPILogNumberType.ArmTimeMinutesSinceMidnight;
                case ElementNumberValues.WebServerPort:
                    return WebAPILogNumberType.WebServerPort;
                case ElementNumberValues.Minutes:
                    return WebAPILogNumberType.Minutes;
                case ElementNumberValues.NumberOfDisarmedAlarms:
                    return WebAPILogNumberType.NumberOfDisarmedAlarms;
                case ElementNumberValues.KeysChangedInControlPoint:
                    return WebAPILogNumberType.KeysChangedInControlPoint;
                case ElementNumberValues.NumberOfImportHandled:
                    return WebAPILogNumberType.NumberOfImportHandled;
                case ElementNumberValues.NumberOfImportErrors:
                    return WebAPILogNumberType.NumberOfImportErrors;
                case ElementNumberValues.NumberOfImportWarnings:
                    return WebAPILogNumberType.NumberOfImportWarnings;
                case ElementNumberValues.MaxAlarms:
                    return WebAPILogNumberType.MaxAlarms;
                case ElementNumberValues.AsteriskNumber:
                    return WebAPILogNumberType.AsteriskNumber;
                case ElementNumberValues.RarelyUsedKey:
                    return WebAPILogNumberType.RarelyUsedKey;
                case ElementNumberValues.LogCleanupNumberDeleted:
                    return WebAPILogNumberType.LogCleanupNumberDeleted;
                case ElementNumberValues.KeyNumber:
                    return WebAPILogNumberType.KeyNumber;
                case ElementNumberValues.WebAPIPort:
                    return WebAPILogNumberType.WebAPIPort;
                // Example: a value cast from an integer that names no ElementNumberValues member
                // lands here. The exception reports the parameter name elementType together with
                // that value, and because the message argument is null the framework's default
                // text is used.
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }
    }
}
