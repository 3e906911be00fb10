/*
 * Wraps a SqlOperator and supplies its SQL text. The operator's kind is read from flag bits in the
 * enum's numeric value. The text comes from a static table built lazily on first use under a
 * ReaderWriterLock: EnsureDictionary fills it with the writer lock, and GetOperatorFormat reads it
 * under a reader lock. Plain operators map to a padded symbol, while LIKE-style and raw-string
 * entries carry a {0} slot for the parameter name.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Syvoto.SharedLibrary.TypeExtensions;

    [Serializable]
    public class SqlOperatorInfo
    {
        #region [ static operator dictionaries ]

        private static Dictionary<SqlOperator, string> m_sqlOperators;
        /// <summary>
        /// Shared by all instances. LOCK_TIMEOUT is in milliseconds, and an acquire that times out
        /// throws ApplicationException.
        /// </summary>
        private static ReaderWriterLock m_lock = new ReaderWriterLock();
        private const int LOCK_TIMEOUT = 500;

        /// <summary>
        /// Bit tested by IsStringComparision.
        /// </summary>
        private const uint IS_STRING_INDICATOR = 0x1000;

        /// <summary>
        /// Bit tested by IsDatePart.
        /// </summary>
        private const uint IS_DATEPART_INDICATOR = 0x10000;

        #endregion

        #region [ constructors ]

        public SqlOperatorInfo(SqlOperator op)
        {
            this.Symbol = op;
        }

        public SqlOperatorInfo()
        {
            this.Symbol = SqlOperator.Equal;
        }

        #endregion

        #region [ properties ]

        public SqlOperator Symbol { get; private set; }

        /// <summary>
        /// Which date component a date-part operator compares; the constructors leave it at its
        /// default.
        /// </summary>
        public DatePart DatePartSpecial { get; set; }

        #endregion

        #region [ methods ]

        public Boolean IsStringComparision { get { return IsOperator(IS_STRING_INDICATOR);  } }

        public Boolean IsDatePart { get { return IsOperator(IS_DATEPART_INDICATOR);  } }

        /// <summary>
        /// True when any bit of operatorBase is set in the symbol's numeric value.
        /// </summary>
        private Boolean IsOperator(uint operatorBase)
        {
            return (((uint)Symbol) & (operatorBase)) != 0;
        }

        public string FormatSqlLikeString(string value)
        {
            string format = GetOperatorFormat(this.Symbol);
            return String.Format(format, value);
        }

        /// <summary>
        /// Returns the table entry unformatted, which for plain operators contains no slot.
        /// Example: GreaterThan gives " &gt; ".
        /// </summary>
        public string GetSQLOperatorStringDefault()
        {
            return GetOperatorFormat(this.Symbol);
        }

        #endregion

        #region [ static members ]

        /// <summary>
        /// The null test runs under the reader lock, and only a missing table leads to the upgrade
        /// to the writer lock. The inner finally downgrades back to the reader lock before the
        /// outer finally releases it, so each acquire is paired with a release.
        /// </summary>
        private static void EnsureDictionary()
        {
            try
            {
                m_lock.AcquireReaderLock(LOCK_TIMEOUT);
                if (m_sqlOperators == null)
                {
                    LockCookie lc = new LockCookie();
                    try
                    {
                        lc = m_lock.UpgradeToWriterLock(LOCK_TIMEOUT);

                        m_sqlOperators = new Dictionary<SqlOperator, string>();
                        m_sqlOperators.Add(SqlOperator.Nothing, " ");
                        m_sqlOperators.Add(SqlOperator.Equal, " = ");
                        m_sqlOperators.Add(SqlOperator.NotEqual, " <> ");
                        m_sqlOperators.Add(SqlOperator.GreaterThan, " > ");
                        m_sqlOperators.Add(SqlOperator.GreaterThanOrEqual, " >= ");
                        m_sqlOperators.Add(SqlOperator.LessThan, " < ");
                        m_sqlOperators.Add(SqlOperator.LessThanOrEqual, " <= ");
                        m_sqlOperators.Add(SqlOperator.LikeContains, " like '%' + {0} + '%' ");
                        m_sqlOperators.Add(SqlOperator.LikeCustom, " like {0} ");
                        m_sqlOperators.Add(SqlOperator.LikeEndsWith, " like '%' + {0} ");
                        m_sqlOperators.Add(SqlOperator.LikeStartsWith, " like {0} + '%'");
                        m_sqlOperators.Add(SqlOperator.RawStringComparision, " = {0}");
                        m_sqlOperators.Add(SqlOperator.True, " = ");
                        m_sqlOperators.Add(SqlOperator.False, " = ");
                        m_sqlOperators.Add(SqlOperator.IsNotNull, " IS NOT NULL ");
                        m_sqlOperators.Add(SqlOperator.IsNull, " IS NULL ");
                    }
                    finally
                    {
                        m_lock.DowngradeFromWriterLock(ref lc);
                    }
                }
            }
            finally 
            {
                m_lock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// A SqlOperator that is not in the table throws KeyNotFoundException.
        /// </summary>
        private static string GetOperatorFormat(SqlOperator op)
        {
            EnsureDictionary();
            m_lock.AcquireReaderLock(LOCK_TIMEOUT);
            try
            {
                return m_sqlOperators[op];
            }
            finally
            {
                m_lock.ReleaseReaderLock();
            }
        }

        #endregion
    }
}
