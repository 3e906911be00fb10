/*
 * Pairs one calendar date with the period type assigned to it, exposed as two public fields.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Data.SqlClient;

namespace Syvoto.UniLock.Common.Types
{
    public class ULTidstabelControlHelper_Specialdag
    {
        #region Public Fields

        public DateTime Day;
        public CalendarPeriodType PeriodType;

        #endregion

    }
}
