/*
 * A time-of-day range filter on a date column. Only the HH:mm part of each bound reaches SQL,
 * compared against CONVERT(char, column, 108), so the dates in FromValue and ToValue are dropped.
 * GetParameterizedWhereClause first works out the compare bounds into two private fields. It then
 * writes BETWEEN, or NOT BETWEEN for a window that crosses midnight, and adds both bounds to the
 * shared list as string parameters.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using Syvoto.SharedLibrary.TypeExtensions;

    public class ExpressionBetween : ExpressionBase
    {
        #region [ data members ]

        /// <summary>
        /// Working bounds, recomputed by CompensateForDailyOverlap on every render; FromValue and
        /// ToValue themselves are left unchanged.
        /// </summary>
        private DateTime m_compareFrom;
        private DateTime m_compareTo;

        #endregion

        #region [ constructors ]

        /// <summary>
        /// DateTime.MinValue in a bound is read as "not set" by CompensateForDailyOverlap.
        /// </summary>
        public ExpressionBetween()
        {
            m_compareTo = DateTime.MinValue;
            m_compareFrom = DateTime.MinValue; 
            this.FromValue = DateTime.MinValue;
            this.ToValue = DateTime.MinValue;
        }

        #endregion

        #region [ static methods ]

        /// <summary>
        /// Both bounds are registered as DateTime values.
        /// </summary>
        public static ExpressionBetween CreateRequired(DateTime from, DateTime to, string name)
        {
            ExpressionBetween between = new ExpressionBetween
            {
                FromValue = from,
                ToValue = to,
                Name = name,
                Required = true
            };

            between.RegisterValues();
            return between;
        }

        public static ExpressionBetween CreateOptional(DateTime from, DateTime to, string name)
        {
            ExpressionBetween between = new ExpressionBetween
            {
                FromValue = from,
                ToValue = to,
                Name = name,
                Required = false
            };

            between.RegisterValues();
            return between;
        }

        #endregion

        #region [ properties ]

        public DateTime FromValue { get; set; }

        public DateTime ToValue { get; set; }

        /// <summary>
        /// A From time of day later than the To time of day marks a window that crosses midnight,
        /// such as 22:00 to 06:00.
        /// </summary>
        public Boolean OverlapDay
        {
            get { return this.FromValue.TimeOfDay > this.ToValue.TimeOfDay; }
        }

        #endregion

        #region [ methods ]

        /// <summary>
        /// For a window that crosses midnight, the compare range is built backwards from FromValue.
        /// Example: From 22:00 and To 06:00 on the same day give a difference of 16 h 0 min, so
        /// compareFrom is 06:00 and compareTo is 22:00, and the clause becomes NOT BETWEEN those
        /// two. Only the Hours and Minutes components of the difference are used.
        /// </summary>
        private void CompensateForDailyOverlap()
        {
            if (this.OverlapDay)
            {
                var difference = this.FromValue - this.ToValue;
                this.m_compareFrom = this.FromValue.AddHours(-difference.Hours);
                this.m_compareFrom = this.m_compareFrom.AddMinutes(-difference.Minutes);
                this.m_compareTo = this.FromValue;
            }
            else
            {
                // An unset From is taken from DateTime.Now through SetTimeToStartOfDay, and an
                // unset To through SetTimeToEndOfDay. Both are evaluated at render time.
                if (this.FromValue == DateTime.MinValue)
                {
                    this.m_compareFrom = DateTime.Now.SetTimeToStartOfDay();
                    this.m_compareTo = this.ToValue;
                }
                else if (this.ToValue == DateTime.MinValue)
                {
                    this.m_compareFrom = this.FromValue;
                    this.m_compareTo = DateTime.Now.SetTimeToEndOfDay();
                }
                else
                {
                    this.m_compareFrom = this.FromValue;
                    this.m_compareTo = this.ToValue;
                }
            }
        }

        public override string GetParameterizedWhereClause(List<SqlParameter> sqlParameters, bool appendRequirement)
        {
            this.CompensateForDailyOverlap();

            var convertClause = SqlFunctions.GetTimePart(Name);
            var sbExpression = new StringBuilder();
            this.SetRequirement(ref sbExpression, appendRequirement);
            
            sbExpression.Append(convertClause);
            
            // OverlapDay is recomputed from the public values, the same test
            // CompensateForDailyOverlap used.
            if (this.OverlapDay)
                sbExpression.AppendFormat(
                    " NOT BETWEEN {0} AND {1} ", this.CreateSqlParameter(sqlParameters, m_compareFrom),
                    this.CreateSqlParameter(sqlParameters, m_compareTo)
                    );
            else
                sbExpression.AppendFormat(
                    " BETWEEN {0} AND {1}", this.CreateSqlParameter(sqlParameters, m_compareFrom),
                    this.CreateSqlParameter(sqlParameters, m_compareTo)
                    );

            return sbExpression.ToString();
        }

        private string CreateSqlParameter(List<SqlParameter> sqlParameters, DateTime value)
        {
            string paramName = "";
            paramName = "@" + sqlParameters.Count.ToString();
            // Sent as "HH:mm" text, for example "06:00"; the date part is discarded.
            sqlParameters.Add(new SqlParameter(paramName, value.ToString("HH:mm")));
            return paramName;
        }

        /// <summary>
        /// Both bounds are DateTime, so both map to BasicValueTypes.DateTime.
        /// </summary>
        public override void RegisterValues()
        {
            RegisterValue(FromValue);
            RegisterValue(ToValue);
        }

        #endregion
    }
}
