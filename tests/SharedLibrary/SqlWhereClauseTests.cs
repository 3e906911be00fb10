/*
 * Checks the parameterized WHERE text built by Expression and ExpressionBetween. Values go into
 * the passed parameter list as @0, @1 in order, while wildcards and operators stay in the SQL
 * text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Syvoto.SharedLibrary.Data.Sql;
using Xunit;

namespace UniLock.Tests.SharedLibrary
{
    public class SqlWhereClauseTests
    {
        [Fact]
        public void ContainsFilterKeepsThePercentSignsInQuotedLiterals()
        {
            var parameters = new List<SqlParameter>();

            var clause = Expression.CreateRequired("Hansen", "LastName", SqlOperator.LikeContains)
                                   .GetParameterizedWhereClause(parameters, false);

            // The two spaces after the column are part of the produced text. The % signs are
            // concatenated around the parameter, so the value itself stays "Hansen".
            Assert.Contains("LastName  like '%' + @0 + '%'", clause);
            Assert.Equal("Hansen", parameters.Single().Value);
        }

        [Fact]
        public void OvernightWindowEndingTheNextDayExcludesTheDaytime()
        {
            var parameters = new List<SqlParameter>();

            // 22:00 to 06:00 the next day wraps past midnight, so the clause keeps times NOT
            // BETWEEN 06:00 and 22:00. The end time becomes @0 and the start time becomes @1.
            var clause = ExpressionBetween.CreateRequired(new DateTime(2024, 3, 1, 22, 0, 0), new DateTime(2024, 3, 2, 6, 0, 0), "EventTime")
                                          .GetParameterizedWhereClause(parameters, false);

            Assert.Contains("NOT BETWEEN @0 AND @1", clause);
            Assert.Equal(new object[] { "06:00", "22:00" }, parameters.Select(p => p.Value).ToArray());
        }
    }
}
