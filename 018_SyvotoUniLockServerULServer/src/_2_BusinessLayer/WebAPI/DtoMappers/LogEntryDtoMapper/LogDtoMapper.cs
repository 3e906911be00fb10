/*
 * Turns a stored log entry into the Web API log DTO. MapToDto copies the header fields and creates
 * five empty element lists, then MapToDtoElements sorts each stored element by its runtime class
 * into one of them. Number elements differ: several kinds are translated through enum mappers into
 * string or bool elements, one is decoded into minutes since midnight, and some are dropped. The
 * MapTo...ElementDto methods each build a single element, and the private AddElement overloads
 * append it to the list for its DTO type while skipping nulls. A readable description is built
 * with LogEntryFormatter only when the caller asks for it.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs;
using Syvoto.UniLock.Common.Types.DbTypes;
using NLogger = NLog.Logger;
using LogManager = NLog.LogManager;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper
{
    /// <summary>
    /// This class is used to Map from DBLogEntries to DTOs
    /// </summary>
    public class LogDtoMapper : WebApiMapper, ILogDtoMapper
    {
        /// <summary>
        /// Class-wide NLog logger; in this class it only records arm-time decode failures, so one
        /// bad value does not abort the whole mapping.
        /// </summary>
        private static readonly NLogger m_Logger = LogManager.GetCurrentClassLogger();

        public LogDtoMapper(Controllers.IDataAccessUtilityClass dataUtility)
            : base(dataUtility)
        { }

        /// <summary>
        /// Throws on a null entry. The element lists have to exist before MapToDtoElements runs,
        /// because AddElement appends to them directly. With includeDescription false, Description
        /// is left null rather than empty.
        /// </summary>
        public LogDto MapToDto(dbLogEntry log, bool includeDescription)
        {
            if (log == null)
            {
                throw new ArgumentNullException(nameof(log));
            }

            // Entries whose SaveLog flag is false get notException whatever their Logtype is; only
            // saved entries have their Logtype mapped.
            var result = new LogDto()
            {
                Id = log.Oid,
                TimeStamp = log.PcDateTime,
                Category = log.SaveLog ? WebAPILogCategoryMapper.MapToDto(log.Logtype) : WebAPILogCategory.notException,
                Type = WebAPILogTypeMapper.MapToDto(log.LogNumber),
                IsAlarm = log.IsAlarm,
                Bools = new List<LogBoolElementDto>(),
                DateTimes = new List<LogDateTimeElementDto>(),
                Numbers = new List<LogNumberElementDto>(),
                Strings = new List<LogStringElementDto>(),
                ObjectReferences = new List<LogObjectReferenceElementDto>()
            };
            MapToDtoElements(ref result, log);

            result.Description = includeDescription ? MapToDescriptionDto(log) : null;
            return result;
        }

        /// <summary>
        /// Walks log.Elements.Elements in stored order and appends at most one DTO per element to
        /// the lists of dto. Each element is checked against all five element classes in turn, with
        /// separate ifs rather than else-if, so an element of none of these classes adds nothing.
        /// </summary>
        public void MapToDtoElements(ref LogDto dto, dbLogEntry log)
        {
            foreach (var element in log.Elements.Elements)
            {
                var logBoolElement = element as LogEntryElementBool;
                if (logBoolElement != null)
                {
                    var logBoolElementDto = MapToLogBoolElementDto(logBoolElement);
                    AddElement(dto, logBoolElementDto);
                }
                    
                var logDateTimeElement = element as LogEntryElementDatetime;
                if (logDateTimeElement != null)
                {
                    var logDateTimeElementDto = MapToLogDateTimeElementDto(logDateTimeElement);
                    AddElement(dto, logDateTimeElementDto);
                }

                var logNumberElement = element as LogEntryElementNumber;
                if (logNumberElement != null)
                {
                    LogNumberElementDto logNumberElementDto;
                    // The raw element type value picks the handling. Every case except default
                    // replaces the plain number with a translated form, so which output list an
                    // element ends up in depends on its kind.
                    switch ((ElementNumberValues) logNumberElement.ElementType.TypeValue)
                    {
                        case ElementNumberValues.ControlPointArmTime:
                            try
                            {
                                // Each byte is printed as two hex digits and those digits are read
                                // back as a decimal number. For example, Value 0x0930 gives hi
                                // "09" = 9 and low "30" = 30, so the element holds 9 * 60 + 30 =
                                // 570.
                                var tHi = int.Parse((((logNumberElement.Value >> 8) & 0xFF)).ToString("x2"));
                                var tLow = int.Parse(((logNumberElement.Value) & 0xFF).ToString("x2"));

                                logNumberElementDto =
                                    MapToLogNumberElementDto(WebAPILogNumberType.ControlPointArmTimeMinutesSinceMidnight,
                                        tHi * 60 + tLow);
                                AddElement(dto, logNumberElementDto);
                            }
                            catch (Exception e)
                            {
                                // A byte containing a hex digit a to f makes int.Parse throw. The
                                // error is logged, this element is skipped, and the rest of the
                                // entry still maps.
                                m_Logger.Error(e);
                            }
                            break;

                        case ElementNumberValues.PreviousSecurityLevel:
                            // The stored number is cast to the server enum and mapped to its Web
                            // API counterpart. The result is sent as that value's name in a string
                            // element, so it appears under Strings, not Numbers.
                            var level = WebAPISecurityLevelTypeMapper.MapToDto((SecurityLevelType) logNumberElement.Value);
                            var levelElementDto =
                                MapToLogStringElementDto(WebAPILogStringType.PreviousSecurityLevel, level.ToString());
                            AddElement(dto, levelElementDto);
                            break;
                        case ElementNumberValues.SecurityLevel:
                            var securityLevel = WebAPISecurityLevelTypeMapper.MapToDto((SecurityLevelType) logNumberElement.Value);
                            var securityLevelElementDto =
                                MapToLogStringElementDto(WebAPILogStringType.SecurityLevel, securityLevel.ToString());
                            AddElement(dto, securityLevelElementDto);
                            break;
                        case ElementNumberValues.LicenseDemoReason:
                            // Same pattern as the security levels: the mapped value's ToString
                            // text becomes a string element.
                            var demoReason = WebAPILicenseDemoReasonMapper.MapToDto((DemoReasonFlags)logNumberElement.Value);
                              var demoReasonNumberElementDto = MapToLogStringElementDto(WebAPILogStringType.LicenseDemoReason, demoReason.ToString());
                              AddElement(dto, demoReasonNumberElementDto);                              
                            break;
                        case ElementNumberValues.OperatorLogObjectType:
                                var serverType = WebAPIUniLockObjectTypeMapper.MapToDto((UniLockObjectType)logNumberElement.Value);
                                // Object types that map to None produce no element at all.
                                if (serverType == WebAPIUniLockObjectType.None)
                                    break;
                                else
                                {
                                    var serverTypeNumberElementDto = MapToLogStringElementDto(WebAPILogStringType.OperatorLogObjectType, serverType.ToString());
                                    AddElement(dto, serverTypeNumberElementDto);
                                    break;
                                }
                        case ElementNumberValues.LicenseState:
                            var licenseState = WebAPILicenseFlagsMapper.MapToDto((LicenseFlags)logNumberElement.Value);
                            var licenseStateNumberElementDto = MapToLogStringElementDto(WebAPILogStringType.LicenseState, licenseState.ToString());
                            AddElement(dto, licenseStateNumberElementDto);
                            break;
                        case ElementNumberValues.BackupProgressResult:
                            var backupResult = WebAPIDatabaseOperationResultMapper.MapToDto((DatabaseOperation.Result)logNumberElement.Value);
                            var backupResultNumberElementDto = MapToLogStringElementDto(WebAPILogStringType.BackupProgressResult,
                                backupResult.ToString());
                            AddElement(dto, backupResultNumberElementDto);
                            break;
                        case ElementNumberValues.KeyActive:                    
                            // Turned into a bool element that is true only when the stored number
                            // equals 2 and false for every other value; it lands in Bools, not
                            // Numbers.
                            var logBoolElementDto = MapToLogBoolElementDto(WebAPILogBoolType.KeyActive, logNumberElement.Value == 2);
                            AddElement(dto, logBoolElementDto);
                            break;
                        case ElementNumberValues.OperatorLoginAuthenticationType:
                            var authType = WebAPIOperatorAuthenticationTypeMapper.MapToDto(
                              (OperatorAuthenticationType)logNumberElement.Value);
                            var authTypeNumberElementDto =
                                   MapToLogStringElementDto(WebAPILogStringType.OperatorLoginAuthenticationType, authType.ToString());
                            AddElement(dto, authTypeNumberElementDto);
                            break;
                        case ElementNumberValues.OperatorLoginParsedErrorCode:
                            var loginErrorCode = WebAPIOperatorLoginErrorCodesMapper.MapToDto(
                               (OperatorLoginErrorCodes)logNumberElement.Value);
                            var loginErrorNumberElementDto =
                                   MapToLogStringElementDto(WebAPILogStringType.OperatorLoginParsedErrorCode, loginErrorCode.ToString());
                            AddElement(dto, loginErrorNumberElementDto);
                            break;
                        case ElementNumberValues.ServiceID:
                            // The service start entry's fixed service id names nothing the Web API has a type for.
                            break;
                        default:
                            // Any other number kind passes through unchanged, with only its type
                            // mapped by WebAPILogNumberTypesMapper.
                            logNumberElementDto = MapToLogNumberElementDto(logNumberElement);
                            AddElement(dto, logNumberElementDto);
                            break;
                    }
                }

                var logStringElement = element as LogEntryElementString;
                if (logStringElement != null)
                {
                    var logStringElementDto = MapToLogStringElementDto(logStringElement);
                    AddElement(dto, logStringElementDto);
                }

                // Guid elements become object references. An empty Guid yields null, which
                // AddElement drops.
                var logGuidElement = element as LogEntryElementGuid;
                if (logGuidElement != null)
                {
                    var logGuidElementDto = MapToLogObjectReferenceElementDto(logGuidElement);
                    AddElement(dto, logGuidElementDto);
                }
            }
        }

        /// <summary>
        /// Fills the four readable parts from LogEntryFormatter, passing false as the second
        /// argument of LogTextFromLog. MapToDto calls it only when a description is requested.
        /// </summary>
        public LogDescriptionDto MapToDescriptionDto(dbLogEntry log)
        {
            return new LogDescriptionDto()
            {
                Action = LogEntryFormatter.LogTextFromLog(log, false),
                Info = LogEntryFormatter.GetInfoFromLog(log),
                Where = LogEntryFormatter.GetWhereFromLog(log),
                Who = LogEntryFormatter.GetWhoStringFromLog(log)
            };
        }

        /// <summary>
        /// The raw TypeValue is cast to ElementBoolValues before mapping, so the stored number has
        /// to match that enum's values.
        /// </summary>
        public LogBoolElementDto MapToLogBoolElementDto(LogEntryElementBool dbLogElement)
        {
            if (dbLogElement == null)
            {
                throw new ArgumentNullException(nameof(dbLogElement));
            }

            return new LogBoolElementDto()
            {
                Type = WebAPILogBoolTypesMapper.MapToDto((ElementBoolValues)dbLogElement.ElementType.TypeValue),
                Value = dbLogElement.Value
            };
        }

        /// <summary>
        /// Builds a bool element from an already mapped type, as MapToDtoElements does for
        /// KeyActive numbers. Unlike the overload above, it has no null check.
        /// </summary>
        public LogBoolElementDto MapToLogBoolElementDto(WebAPILogBoolType typevalue, bool value)
        {
            return new LogBoolElementDto()
            {
                Type = typevalue,
                Value = value
            };
        }

        /// <summary>
        /// Throws on null. The raw TypeValue is cast to ElementDatetimeValues and the stored value
        /// is copied as it is.
        /// </summary>
        public LogDateTimeElementDto MapToLogDateTimeElementDto(LogEntryElementDatetime dbLogElement)
        {
            if (dbLogElement == null)
            {
                throw new ArgumentNullException(nameof(dbLogElement));
            }

            return new LogDateTimeElementDto()
            {
                Type = WebAPILogDateTimeTypesMapper.MapToDto((ElementDatetimeValues)dbLogElement.ElementType.TypeValue),
                Value = dbLogElement.Value
            };
        }

        /// <summary>
        /// Used by the default branch. The type is cast to ElementNumberValues and mapped, and the
        /// value is copied unchanged.
        /// </summary>
        public LogNumberElementDto MapToLogNumberElementDto(LogEntryElementNumber dbLogElement)
        {
            if (dbLogElement == null)
            {
                throw new ArgumentNullException(nameof(dbLogElement));
            }

            return new LogNumberElementDto()
            {
                Type = WebAPILogNumberTypesMapper.MapToDto((ElementNumberValues)dbLogElement.ElementType.TypeValue),
                Value = dbLogElement.Value
            };
        }

        /// <summary>
        /// Builds a number element with a type chosen by the caller, as for the decoded arm time,
        /// where the value is no longer the stored number.
        /// </summary>
        public LogNumberElementDto MapToLogNumberElementDto(WebAPILogNumberType typevalue, long value)
        {
            return new LogNumberElementDto()
            {
                Type = typevalue,
                Value = value
            };
        }

        public LogStringElementDto MapToLogStringElementDto(LogEntryElementString dbLogElement)
        {
            if (dbLogElement == null)
            {
                throw new ArgumentNullException(nameof(dbLogElement));
            }

            return new LogStringElementDto()
            {
                Type = WebAPILogStringTypesMapper.MapToDto((ElementStringValues)dbLogElement.ElementType.TypeValue),
                Value = dbLogElement.Value
            };
        }

        /// <summary>
        /// Builds a string element from an already mapped type and text; every translated number
        /// case in MapToDtoElements goes through here.
        /// </summary>
        public LogStringElementDto MapToLogStringElementDto(WebAPILogStringType typevalue, string value)
        {
            return new LogStringElementDto()
            {
                Type = typevalue,
                Value = value
            };
        }

        public LogObjectReferenceElementDto MapToLogObjectReferenceElementDto(LogEntryElementGuid dbLogElement)
        {
            if (dbLogElement == null)
            {
                throw new ArgumentNullException(nameof(dbLogElement));
            }

            // An empty Guid refers to nothing, so null is returned and the matching AddElement
            // overload leaves it out.
            if (dbLogElement.Value == Guid.Empty)
            {
                return null;
            }

            var returnValue = new LogObjectReferenceElementDto()
            {
                Type = WebAPILogObjectReferenceTypesMapper.MapToDto((ElementGuidValues) dbLogElement.ElementType.TypeValue),
                Value = new LogObjectReferenceDto()
                    {
                        Guid = dbLogElement.Value,
                        ObjectType = WebAPIUniLockObjectTypeMapper.MapToDto(dbLogElement.ObjectType)
                    }
            };

            return returnValue;
        }

        /// <summary>
        /// Each AddElement overload appends to the list that matches its DTO type and ignores null.
        /// In this class only MapToLogObjectReferenceElementDto returns null, for an empty Guid.
        /// </summary>
        private static void AddElement(ILogDto dto, LogObjectReferenceElementDto guidElement)
        {
            if (guidElement != null)
            {
                dto.ObjectReferences.Add(guidElement);
            }
        }

        private static void AddElement(ILogDto dto, LogBoolElementDto logBoolElementDto)
        {
            if (logBoolElementDto != null)
            {
                dto.Bools.Add(logBoolElementDto);
            }
        }

        private static void AddElement(ILogDto dto, LogDateTimeElementDto dateTimeElementDto)
        {
            if (dateTimeElementDto != null)
            {
                dto.DateTimes.Add(dateTimeElementDto);
            }
        }

        private static void AddElement(ILogDto dto, LogNumberElementDto numberElementDto)
        {
            if (numberElementDto != null)
            {
                dto.Numbers.Add(numberElementDto);
            }
        }

        private static void AddElement(ILogDto dto, LogStringElementDto stringElementDto)
        {
            if (stringElementDto != null)
            {
                dto.Strings.Add(stringElementDto);
            }
        }
    }
}
