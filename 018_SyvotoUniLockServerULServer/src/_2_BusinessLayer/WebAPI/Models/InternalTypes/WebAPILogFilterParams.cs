/*
 * Holds the parameters of a filtered log query: paging counts, optional date and time-of-day
 * bounds, log types to include, and object and text references.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes
{
    public class WebAPILogFilterParams
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public DateTime? FromTimeOfDay { get; set; }
        public DateTime? ToTimeOfDay { get; set; }
        public IEnumerable<PollingLogNumber> LogTypes { get; set; }
        /// <summary>
        /// A list of pairs rather than a dictionary, so one Guid may appear several times.
        /// </summary>
        public List<KeyValuePair<Guid, UniLockObjectType>> ObjectReferences { get; set; }
        public List<KeyValuePair<ElementStringValues, string>> TextReferences { get; set; }
    }
}
