/*
 * A comparison on a masked column. The column and a BitPatternMatch mask go inside brackets, and
 * the result is compared against a value parameter, giving a fragment shaped like "( Flags & 4 ) =
 * @0". It reuses Expression's Value and Operator but renders its own fragment. It also builds its
 * own parameters, which are always sent as text.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Configuration.Provider;
    using System.Data.SqlClient;
    using System.Text;

    public class ExpressionBitBound : Expression
    {
        #region [ methods ] 

        /// <summary>
        /// The constructor is protected, so instances come from the factory methods, which also
        /// register Value.
        /// </summary>
        protected ExpressionBitBound()
        {
        }

        public BitPatternMatch BitMatchInfo
        {
            get; set;
        }

        #endregion

        #region [ methods ]

        /// <summary>
        /// The mask is embedded as literal text, not as a parameter; only Value is parameterized.
        /// </summary>
        public static ExpressionBitBound CreateRequired(object value, string column , SqlOperator op , BitAssignmentOperator patternMatchType , Int32 pattern )
        {
            var bitExp = new ExpressionBitBound
            {
                Required = true,
                Value = value,
                Operator = new SqlOperatorInfo(op),
                Name = column,
                BitMatchInfo = new BitPatternMatch(patternMatchType, pattern)
            };

            bitExp.RegisterValues ();
            return bitExp;
        }

        public static ExpressionBitBound CreateOptional(object value, string column, SqlOperator op, BitAssignmentOperator patternMatchType, Int32 pattern)
        {
            var bitExp = new ExpressionBitBound
            {
                Required = false,
                Value = value,
                Operator = new SqlOperatorInfo(op),
                Name = column,
                BitMatchInfo = new BitPatternMatch(patternMatchType, pattern)
            };
            bitExp.RegisterValues();
            return bitExp;
        }


        #endregion

        #region [ overrides ]

        public override void RegisterValues()
        {
            this.RegisterValue(Value);
        }

        public override string GetParameterizedWhereClause(List<SqlParameter> sqlParameters, bool appendRequirement)
        {
            var sbExpression = new StringBuilder();
            this.SetRequirement ( ref sbExpression , appendRequirement );

            // BitMatchInfo renders through BitPatternMatch.ToString. A null BitMatchInfo formats
            // as an empty string, so the brackets hold only the column.
            sbExpression.AppendFormat(" ( {0}  {1} ) ", Name , BitMatchInfo);
            sbExpression.AppendFormat(" {0} {1}", Operator.GetSQLOperatorStringDefault(),
                                           CreateSqlParameter(sqlParameters, Value));
            return sbExpression.ToString();
        }

        /// <summary>
        /// Unlike Expression, this skips a value whose text is empty as well as a null one. In both
        /// cases no parameter is added and the name is empty.
        /// </summary>
        private string CreateSqlParameter(List<SqlParameter> sqlParameters, object value)
        {
            string paramName = "";
            if (!String.IsNullOrEmpty(value != null ? value.ToString() : null))
            {
                paramName = "@" + sqlParameters.Count.ToString();
                sqlParameters.Add(new SqlParameter(paramName, value.ToString()));
            }

            return paramName;
        }

        #endregion
    }
}
