#region << Using >>

using System;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper
{
    /// <summary>
    /// Contract for turning stored log entries into log data objects. Unlike the other mappers, it
    /// does not extend IWebApiMapper. The element methods pick the data object type from the kind
    /// of stored element: bool, date and time, number, string, or a guid that becomes an object
    /// reference. The overloads that take a type enum and a value build a single element directly,
    /// without needing a stored entry. MapToDto only fills the description when includeDescription
    /// is true, which lets list views leave out the longer text. MapToDtoElements adds elements to
    /// the caller's data object through its ref parameter, so it must be given an object that
    /// already exists.
    /// </summary>
    public interface ILogDtoMapper
    {
        /// <summary>
        /// Maps the Log with an corresponding option to fill the description
        /// </summary>
        /// <param name="log">The Log Entry that is to be filled in the dto</param>
        /// <param name="includeDescription">TRUE: Puts Description in Dto</param>
        /// <returns>return the filled Dto</returns>
        LogDto MapToDto(dbLogEntry log, bool includeDescription);

        /// <summary>
        /// Maps the Log value to an defined dto Type
        /// </summary>
        /// <param name="dbLogElement">The value that is in the DB Log</param>
        /// <returns>returns the Dto correponding to the correct Type</returns>
        LogBoolElementDto MapToLogBoolElementDto(LogEntryElementBool dbLogElement);
        /// <summary>
        /// Maps the Log value to an defined dto Type
        /// </summary>
        /// <param name="dbLogElement">The value that is in the DB Log</param>
        /// <returns>returns the Dto correponding to the correct Type</returns>
        LogDateTimeElementDto MapToLogDateTimeElementDto(LogEntryElementDatetime dbLogElement);

        /// <summary>
        /// Maps the Log value to an defined dto Type
        /// </summary>
        /// <param name="dbLogElement">The value that is in the DB Log</param>
        /// <returns>returns the Dto correponding to the correct Type</returns>
        LogNumberElementDto MapToLogNumberElementDto(LogEntryElementNumber dbLogElement);

        /// <summary>
        /// Maps the Log value to an defined dto Type
        /// </summary>
        /// <param name="dbLogElement">The value that is in the DB Log</param>
        /// <returns>returns the Dto correponding to the correct Type</returns>
        LogStringElementDto MapToLogStringElementDto(LogEntryElementString dbLogElement);

        /// <summary>
        /// Maps the Log value to an defined dto Type
        /// </summary>
        /// <param name="dbLogElement">The value that is in the DB Log</param>
        /// <returns>returns the Dto correponding to the correct Type</returns>
        LogObjectReferenceElementDto MapToLogObjectReferenceElementDto(LogEntryElementGuid dbLogElement);

        /// <summary>
        /// Maps the Log Description Dto
        /// </summary>
        /// <param name="log">The Log Entry that is to be filled in the dto</param>
        LogDescriptionDto MapToDescriptionDto(dbLogEntry log);



        /// <summary>
        /// Method that turns a bool into a Dto (single, no need to use internal function)
        /// </summary>
        /// <param name="typevalue">The typevalue of the Dto</param>
        /// <param name="value">the value of the internal Dto</param>
        LogBoolElementDto MapToLogBoolElementDto(WebAPILogBoolType typevalue, bool value);

        /// <summary>
        /// Method that turns an number (long) into a Dto (single, no need to use internal function)
        /// </summary>
        /// <param name="typevalue">The typevalue of the Dto</param>
        /// <param name="value">the value of the internal Dto</param>
        LogNumberElementDto MapToLogNumberElementDto(WebAPILogNumberType typevalue, long value);

        /// <summary>
        /// Method that turns an string into a Dto (single, no need to use internal function)
        /// </summary>
        /// <param name="typevalue">The typevalue of the Dto</param>
        /// <param name="value">the value of the internal Dto</param>
        LogStringElementDto MapToLogStringElementDto(WebAPILogStringType typevalue, string value);
        /// <summary>
        /// Method that retrieves the right logs for the logentry
        /// </summary>
        /// <param name="dto">Dto to be fit</param>
        /// <param name="log">Database</param>
        void MapToDtoElements(ref LogDto dto, dbLogEntry log);
    }
}
