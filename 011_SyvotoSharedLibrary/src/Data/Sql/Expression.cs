/*
 * A single-column comparison that renders itself as a parameterized WHERE fragment. The factory
 * methods set the column, value and operator, then call RegisterValues, which records the value's
 * SQL-side type in the base-class map. GetParameterizedWhereClause looks that record up again, so
 * an instance built with a plain initializer and never registered fails when rendered. Rendering
 * takes one of three shapes: LIKE-style, date-part, or plain operator. Each value it emits is
 * added to the shared parameter list under a name taken from the list's current count.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;

    [Serializable]
    public class Expression : ExpressionBase
    {
        #region [ ( static ) methods ]

        /// <summary>
        /// Required makes the fragment lead with AND rather than OR when rendered with
        /// appendRequirement true. A value whose type ResolveType does not accept throws
        /// NotSupportedException here, before the expression is returned.
        /// </summary>
        public static Expression CreateRequired(object value, string columnName, SqlOperator cmpFilter)
        {
            Expression expression = new Expression
            {
                Name = columnName,
                Value = value,
                Required = true,
                Operator = new SqlOperatorInfo(cmpFilter)
            };

            expression.RegisterValues();
            return expression;
        }

        /// <summary>
        /// Same as CreateRequired, except that the fragment leads with OR.
        /// </summary>
        public static Expression CreateOptional(object value, string columnName, SqlOperator cmpFilter)
        {
            Expression expression = new Expression
            {
                Name = columnName,
                Value = value,
                Required = false,
                Operator = new SqlOperatorInfo(cmpFilter)
            };
            expression.RegisterValues();
            return expression;
        }

        #endregion

        #region [ members ]

        public object Value { get; set; }

        public SqlOperatorInfo Operator { get; set; }

        #endregion

        #region [ methods ]

        public override string GetParameterizedWhereClause(List<SqlParameter> sqlParameters, bool appendRequirement)
        {
            StringBuilder sbExpression = new StringBuilder();

            if (Operator.IsStringComparision)
            {
                SetRequirement(ref sbExpression, appendRequirement);

                sbExpression.AppendFormat(" {0} ", Name);
                // For string operators the parameter name is placed into the operator format.
                // LikeContains with @0 gives " like '%' + @0 + '%' ".
                var formattedParameter = this.CreateSqlParameter(sqlParameters, Value.ToString());
                var operatorString = Operator.FormatSqlLikeString(formattedParameter);
                sbExpression.Append(operatorString);
            }
            else
            {
                // The value's hash code is the key under which RegisterValues stored its type. A
                // value that was never registered throws KeyNotFoundException here, and a null
                // Value throws before the lookup.
                if ( GetBasicType ( Value.GetHashCode ()) == BasicValueTypes.DateTime )
                {
                    var dateValue = (DateTime)Value;

                    // Date-part operators compare a single component, chosen by
                    // Operator.DatePartSpecial. Example: with Month on column Created the text is
                    // "MONTH(Created)", followed by the mapped plain operator and a parameter
                    // holding the month taken from dateValue.
                    if ( Operator.IsDatePart )
                    {
                        this.SetRequirement(ref sbExpression, appendRequirement);

                        // Turns the date-part operator into its plain comparison counterpart by
                        // subtracting a fixed numeric offset.
                        var sqlOperator = SqlFunctions.GetDatePartBinaryOperator(Operator.Symbol);
                        sbExpression.Append(SqlFunctions.CompareDatePart(Name, Operator.DatePartSpecial));
                        sbExpression.AppendFormat("{0} {1}", sqlOperator.GetSQLOperatorStringDefault(),
                                                  CreateSqlParameter(sqlParameters,
                                                                     Syvoto.SharedLibrary.TypeExtensions.
                                                                         DatetimeExtensions.GetDatePartValue(dateValue,
                                                                                                             Operator.
                                                                                                                 DatePartSpecial)));
                    }
                    else
                    {
                        // classic day based date conversion
                        sbExpression.AppendFormat(" {0} {1} ", appendRequirement ? Required ? " AND " : " OR " : String.Empty, Name);
                        // The DateTime goes in as a typed parameter, not as literal text.
                        sbExpression.AppendFormat("{0} {1}", Operator.GetSQLOperatorStringDefault(),
                                               CreateSqlParameter(sqlParameters, Value));
                    }
                }
                else
                {
                    // Non-string, non-date values fall through to here: connective, column name,
                    // padded operator symbol, then the parameter name.
                    sbExpression.AppendFormat(" {0} {1} ", appendRequirement ? Required ? " AND "  : " OR " : String.Empty, Name);
                    sbExpression.AppendFormat("{0} {1}", Operator.GetSQLOperatorStringDefault(),
                                           CreateSqlParameter(sqlParameters, Value));
                }
            }

            return sbExpression.ToString();
        }

        private string CreateSqlParameter(List<SqlParameter> sqlParameters, object  value)
        {
            string paramName = "";
            if (value != null)
            {
                if (value is DateTime)
                {
                    paramName = "@" + sqlParameters.Count.ToString();
                    sqlParameters.Add(new SqlParameter(paramName, value));
                }
                else
                {
                    if (value.ToString() != null)
                    {
                        paramName = "@" + sqlParameters.Count.ToString();
                        sqlParameters.Add(new SqlParameter(paramName, value.ToString()));
                    }
                }
            }

            return paramName;
        }

        /// <summary>
        /// Records the SQL-side type of Value. This must run before GetParameterizedWhereClause,
        /// which looks the type up again.
        /// </summary>
        public override void RegisterValues()
        {
            this.RegisterValue(this.Value);
        }

        #endregion
    }
}
