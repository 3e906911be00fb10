/*
 * Describes one log entry: an id, timestamp, category, alarm flag, type and description. Its data
 * is split into typed lists of bool, date-time, number, object-reference and string elements.
 * TimeStamp is the only non-nullable member, so an unset one reads as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface ILogDto
    {
        long? Id { get; set; }
        DateTime TimeStamp { get; set; }
        WebAPILogCategory? Category { get; set; }
        bool? IsAlarm { get; set; }
        WebAPILogType? Type { get; set; }
        LogDescriptionDto Description { get; set; }
        List<LogBoolElementDto> Bools { get; set; }
        List<LogDateTimeElementDto> DateTimes { get; set; }
        List<LogNumberElementDto> Numbers { get; set; }
        List<LogObjectReferenceElementDto> ObjectReferences { get; set; }
        List<LogStringElementDto> Strings { get; set; }
    }
}
