/*
 * Works on dbGyldighedsPeriode entries. It tests one entry against a DateTime, converts entries
 * into from-to-text tuples, checks whether any entry is valid, and builds filtered lists.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public interface IValidityPeriodsCalculator
    {
        int MaxValidityPeriodCount { get; }
        bool IsValidityPeriodContainingDateTime(dbGyldighedsPeriode validityPeriod, DateTime dateTime);
        void New(out List<Tuple<DateTime, DateTime, string>> fromToDateTimes, IEnumerable<dbGyldighedsPeriode> validityPeriods);
        bool AnyValid(List<dbGyldighedsPeriode> validityPeriods);
        /// <summary>
        /// GetFiltered accepts either tuples of the shape New produces or the entries themselves.
        /// </summary>
        List<dbGyldighedsPeriode> GetFiltered(IEnumerable<Tuple<DateTime, DateTime, string>> fromToDateTimes);
        List<dbGyldighedsPeriode> GetFiltered(IEnumerable<dbGyldighedsPeriode> sourceValidityPeriods);
    }
}
