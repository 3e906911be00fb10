/*
 * Plain data holder that pairs a control point id with a from/to time range.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib
{

    public class ValidityPeriodsChangeForControlPoint
    {

        /// <summary>
        /// Defaults give id 0 and an unbounded range from DateTime.MinValue to DateTime.MaxValue.
        /// </summary>
        public ValidityPeriodsChangeForControlPoint()
        {
            ControlPointOid = 0;
            FromDateTime = DateTime.MinValue;
            ToDateTime = DateTime.MaxValue;
        }

        public long ControlPointOid { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }

    }

}
