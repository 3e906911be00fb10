/*
 * Converts the tag naming which text field a log element holds between the shared log contract
 * enum and the Web API enum, in both directions. MapToDto turns a domain tag into the value
 * returned to clients, and MapToDomain does the reverse for a tag arriving as a
 * WebAPILogStringType. Both switches hold the same 36 pairs, matched by name, so for every mapped
 * member x, MapToDomain(MapToDto(x)) returns x, and the reverse round trip holds too. Unmapped
 * values throw ArgumentOutOfRangeException in either direction, so neither method invents a
 * fallback.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPILogStringTypesMapper
    {
        /// <summary>
        /// Intentionally omits ElementStringValues.OperatorLoginDomainPath since it was decided not to show it in UniLock Web API.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The element type is not mapped.</exception>
        public static WebAPILogStringType MapToDto(ElementStringValues elementType)
        {
            // One case per line keeps this table aligned with MapToDomain below. Matching is by
            // member name, so renumbering either enum doesn't change results as long as each name
            // keeps its case.
            switch (elementType)
            {
                // Unknown maps to Unknown in both directions, so an unclassified element passes
                // through rather than throwing.
                case ElementStringValues.Unknown: return WebAPILogStringType.Unknown;
                case ElementStringValues.ProgramRevision: return WebAPILogStringType.ProgramRevision;
                case ElementStringValues.ControlPointName: return WebAPILogStringType.ControlPointName;
                case ElementStringValues.PersonName: return WebAPILogStringType.PersonName;
                case ElementStringValues.TimeTableName: return WebAPILogStringType.TimeTableName;
                case ElementStringValues.SecurityLevelTimeTableName: return WebAPILogStringType.SecurityLevelTimeTableName;
                case ElementStringValues.OperatorName: return WebAPILogStringType.OperatorName;
                case ElementStringValues.DriveLetter: return WebAPILogStringType.DriveLetter;
                case ElementStringValues.MemorySpace: return WebAPILogStringType.MemorySpace;
                case ElementStringValues.GatewayName: return WebAPILogStringType.GatewayName;
                case ElementStringValues.AlarmDisarmOperatorName: return WebAPILogStringType.AlarmDisarmOperatorName;
                case ElementStringValues.PersonGroupName: return WebAPILogStringType.PersonGroupName;
                case ElementStringValues.ExchangeChannelName: return WebAPILogStringType.ExchangeChannelName;
                case ElementStringValues.InputName: return WebAPILogStringType.InputName;
                case ElementStringValues.OutputName: return WebAPILogStringType.OutputName;
                // Only the tag crosses here; the client address or other text the element holds is
                // not passed to this method.
                case ElementStringValues.ClientMachineAddress: return WebAPILogStringType.ClientMachineAddress;
                // DelayedBackupTimeStr is a string-typed tag, separate from the tags handled by
                // WebAPILogDateTimeTypesMapper. This method maps only the tag, and nothing here
                // parses its text as a date.
                case ElementStringValues.DelayedBackupTimeStr: return WebAPILogStringType.DelayedBackupTimeStr;
                case ElementStringValues.DeleteTimeTableName: return WebAPILogStringType.DeleteTimeTableName;
                case ElementStringValues.DASGroupName: return WebAPILogStringType.DASGroupName;
                case ElementStringValues.WindowsUser: return WebAPILogStringType.WindowsUser;
                case ElementStringValues.ImportPath: return WebAPILogStringType.ImportPath;
                case ElementStringValues.AffectedObjectName: return WebAPILogStringType.AffectedObjectName;
                case ElementStringValues.IntegrationRoom: return WebAPILogStringType.IntegrationRoom;
                case ElementStringValues.ClientMachineName: return WebAPILogStringType.ClientMachineName;
                case ElementStringValues.BackupUserMessage: return WebAPILogStringType.BackupUserMessage;
                case ElementStringValues.Area: return WebAPILogStringType.Area;
                case ElementStringValues.SharedFolderName: return WebAPILogStringType.SharedFolderName;
                case ElementStringValues.WebAPIStartupErrorMessage: return WebAPILogStringType.WebAPIStartupErrorMessage;
                case ElementStringValues.WebAPICertificateName: return WebAPILogStringType.WebAPICertificateName;
                case ElementStringValues.InstallationMachine: return WebAPILogStringType.InstallationMachine;
                // The operator-login tags map one to one. A login tag without a case here throws
                // rather than being folded into another login tag.
                case ElementStringValues.OperatorLoginDomainName: return WebAPILogStringType.OperatorLoginDomainName;
                case ElementStringValues.OperatorLoginUserName: return WebAPILogStringType.OperatorLoginUserName;
                case ElementStringValues.OperatorLoginRawErrorInformation: return WebAPILogStringType.OperatorLoginRawErrorInformation;
                case ElementStringValues.TaskName: return WebAPILogStringType.TaskName;
                case ElementStringValues.ExchangeInfo: return WebAPILogStringType.ExchangeInfo;
                case ElementStringValues.OperatorGroupName: return WebAPILogStringType.OperatorGroupName;
                // Example: an undefined integer cast to ElementStringValues reaches this branch
                // and throws with paramName elementType and that integer as the actual value. The
                // null message lets the framework supply its default text.
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }

        /// <summary>
        /// Inverse of MapToDto over the same 36 names. Example: WebAPILogStringType.PersonName
        /// returns ElementStringValues.PersonName, and passing that to MapToDto returns
        /// WebAPILogStringType.PersonName again. Because only these names are listed, no DTO value
        /// can map to a domain member that MapToDto would reject.
        /// </summary>
        public static ElementStringValues MapToDomain(WebAPILogStringType type)
        {
            // A member added to WebAPILogStringType without a case here throws at run time, so
            // extend both switches together to keep the round trip intact.
            switch (type)
            {
                case WebAPILogStringType.Unknown: return ElementStringValues.Unknown;
                case WebAPILogStringType.ProgramRevision: return ElementStringValues.ProgramRevision;
                case WebAPILogStringType.ControlPointName: return ElementStringValues.ControlPointName;
                case WebAPILogStringType.PersonName: return ElementStringValues.PersonName;
                case WebAPILogStringType.TimeTableName: return ElementStringValues.TimeTableName;
                case WebAPILogStringType.SecurityLevelTimeTableName: return ElementStringValues.SecurityLevelTimeTableName;
                case WebAPILogStringType.OperatorName: return ElementStringValues.OperatorName;
                case WebAPILogStringType.DriveLetter: return ElementStringValues.DriveLetter;
                case WebAPILogStringType.MemorySpace: return ElementStringValues.MemorySpace;
                case WebAPILogStringType.GatewayName: return ElementStringValues.GatewayName;
                case WebAPILogStringType.AlarmDisarmOperatorName: return ElementStringValues.AlarmDisarmOperatorName;
                case WebAPILogStringType.PersonGroupName: return ElementStringValues.PersonGroupName;
                case WebAPILogStringType.ExchangeChannelName: return ElementStringValues.ExchangeChannelName;
                case WebAPILogStringType.InputName: return ElementStringValues.InputName;
                case WebAPILogStringType.OutputName: return ElementStringValues.OutputName;
                case WebAPILogStringType.ClientMachineAddress: return ElementStringValues.ClientMachineAddress;
                case WebAPILogStringType.DelayedBackupTimeStr: return ElementStringValues.DelayedBackupTimeStr;
                case WebAPILogStringType.DeleteTimeTableName: return ElementStringValues.DeleteTimeTableName;
                case WebAPILogStringType.DASGroupName: return ElementStringValues.DASGroupName;
                case WebAPILogStringType.WindowsUser: return ElementStringValues.WindowsUser;
                case WebAPILogStringType.ImportPath: return ElementStringValues.ImportPath;
                case WebAPILogStringType.AffectedObjectName: return ElementStringValues.AffectedObjectName;
                case WebAPILogStringType.IntegrationRoom: return ElementStringValues.IntegrationRoom;
                case WebAPILogStringType.ClientMachineName: return ElementStringValues.ClientMachineName;
                case WebAPILogStringType.BackupUserMessage: return ElementStringValues.BackupUserMessage;
                // This Area is a text tag, separate from the Area object-reference tag mapped in
                // WebAPILogObjectReferenceTypesMapper. The two belong to different enums and this
                // code does not link them.
                case WebAPILogStringType.Area: return ElementStringValues.Area;
                case WebAPILogStringType.SharedFolderName: return ElementStringValues.SharedFolderName;
                case WebAPILogStringType.WebAPIStartupErrorMessage: return ElementStringValues.WebAPIStartupErrorMessage;
                case WebAPILogStringType.WebAPICertificateName: return ElementStringValues.WebAPICertificateName;
                case WebAPILogStringType.InstallationMachine: return ElementStringValues.InstallationMachine;
                case WebAPILogStringType.OperatorLoginDomainName: return ElementStringValues.OperatorLoginDomainName;
                case WebAPILogStringType.OperatorLoginUserName: return ElementStringValues.OperatorLoginUserName;
                case WebAPILogStringType.OperatorLoginRawErrorInformation: return ElementStringValues.OperatorLoginRawErrorInformation;
                case WebAPILogStringType.TaskName: return ElementStringValues.TaskName;
                case WebAPILogStringType.ExchangeInfo: return ElementStringValues.ExchangeInfo;
                case WebAPILogStringType.OperatorGroupName: return ElementStringValues.OperatorGroupName;
                default:
                    // Reports the parameter as type, not elementType, so the exception names this
                    // method's own argument.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
