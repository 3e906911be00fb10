/*
 * Pairs a special-day calendar with a list of named special-day types. WebAPISpecialDay is a
 * struct, so an entry read from the list is a copy.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes
{
    public class WebAPISpecialCalender
    {
        public SpecialDayCalendar SpecialDayCalendar { get; set; }
        public List<WebAPISpecialDay> PeriodTypes { get; set; }
    }

    public struct WebAPISpecialDay
    {
        public String Name { get; set; }
        public WebAPISpecialDayType Type { get; set; }
    }
}
