using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvoto.SharedLibrary.Sql
{
    public enum SqlLogicOperator
    {
        And,
        Or
    }

    /// <summary>
    /// A WHERE condition; ToString gives its SQL text.
    /// </summary>
    public interface ISqlCondition
    {
        /// <summary>
        /// Redeclared so the interface states ToString as the condition's SQL text.
        /// </summary>
        string ToString();
    }

    /// <summary>
    /// One comparison of a column with a value, a value list or a sub query.
    /// </summary>
    public interface ISqlCompareCondition : ISqlCondition
    {
    }

    /// <summary>
    /// Conditions joined by AND/OR.
    /// </summary>
    public interface ISqlLogicCondition : ISqlCondition
    {
        void Append(SqlLogicOperator logicOperator, ISqlCondition condition, bool useBrackets = true);
    }

    /// <summary>
    /// Conditions joined by AND/OR, in the order appended. A condition added with brackets is put
    /// in parentheses; null conditions are left out.
    /// </summary>
    public class SqlLogicCondition : ISqlLogicCondition
    {
        private readonly List<KeyValuePair<SqlLogicOperator, string>> m_Parts = new List<KeyValuePair<SqlLogicOperator, string>>();

        public SqlLogicCondition(ISqlCondition condition, bool useBrackets = true)
        {
            // The first part's operator is never written; ToString writes operators only between
            // parts.
            Append(SqlLogicOperator.And, condition, useBrackets);
        }

        public void Append(SqlLogicOperator logicOperator, ISqlCondition condition, bool useBrackets = true)
        {
            string text = condition?.ToString();
            // Null, empty or whitespace conditions are skipped, so no dangling AND or OR is
            // written.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            // Brackets keep an appended group whole, as in "a AND (b OR c)".
            m_Parts.Add(new KeyValuePair<SqlLogicOperator, string>(logicOperator, useBrackets ? "(" + text + ")" : text));
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var part in m_Parts)
            {
                if (sb.Length > 0)
                {
                    // Without brackets, SQL's AND-before-OR applies: "a OR b AND c" reads as a OR
                    // (b AND c).
                    sb.Append(part.Key == SqlLogicOperator.Or ? " OR " : " AND ");
                }

                sb.Append(part.Value);
            }

            // This is empty when every condition was skipped.
            return sb.ToString();
        }
    }

    /// <summary>
    /// Builds a logic condition: SqlCondition.Get(a).And(b).Or(c).Condition.
    /// </summary>
    public class SqlLogicConditionCreator
    {
        internal SqlLogicConditionCreator(ISqlCondition condition, bool useBrackets)
        {
            Condition = new SqlLogicCondition(condition, useBrackets);
        }

        /// <summary>
        /// And and Or change this condition in place and return the same creator, for chaining.
        /// </summary>
        public ISqlLogicCondition Condition { get; }

        public SqlLogicConditionCreator And(ISqlCondition condition, bool useBrackets = true)
        {
            Condition.Append(SqlLogicOperator.And, condition, useBrackets);
            return this;
        }

        public SqlLogicConditionCreator Or(ISqlCondition condition, bool useBrackets = true)
        {
            Condition.Append(SqlLogicOperator.Or, condition, useBrackets);
            return this;
        }

        public override string ToString()
        {
            return Condition.ToString();
        }
    }

    public static class SqlCondition
    {
        public static SqlLogicConditionCreator Get(ISqlCondition condition, bool useBrackets = true)
        {
            return new SqlLogicConditionCreator(condition, useBrackets);
        }
    }

    /// <summary>
    /// Column compared with a value (written as an SQL literal by SqlFormatting), a value list or
    /// a sub query. Equals/NotEquals with null become IS NULL/IS NOT NULL; an empty IN list matches
    /// nothing, an empty NOT IN list everything.
    /// </summary>
    public class SqlCompareCondition : ISqlCompareCondition
    {
        private readonly string m_Text;

        private SqlCompareCondition(string text)
        {
            m_Text = text;
        }

        public override string ToString()
        {
            return m_Text;
        }

        #region Equals / NotEquals

        public static ISqlCompareCondition Equals<T>(string column, T value)
        {
            return Compare(SqlField.Get(column), "=", value);
        }

        public static ISqlCompareCondition Equals<T>(string table, string column, T value)
        {
            return Compare(SqlField.Get(table, column), "=", value);
        }

        public static ISqlCompareCondition Equals<T>(SqlField field, T value)
        {
            return Compare(field, "=", value);
        }

        public static ISqlCompareCondition NotEquals<T>(string column, T value)
        {
            return Compare(SqlField.Get(column), "<>", value);
        }

        public static ISqlCompareCondition NotEquals<T>(string table, string column, T value)
        {
            return Compare(SqlField.Get(table, column), "<>", value);
        }

        #endregion

        public static ISqlCompareCondition Less<T>(string column, T value)
        {
            return Compare(SqlField.Get(column), "<", value);
        }

        public static ISqlCompareCondition GreaterOrEquals<T>(string table, string column, T value)
        {
            return Compare(SqlField.Get(table, column), ">=", value);
        }

        public static ISqlCompareCondition Like(SqlField field, string pattern)
        {
            // The pattern is written as a literal; % and _ in it keep their LIKE meaning.
            return new SqlCompareCondition(field + " LIKE " + SqlFormatting.FormatValue(pattern));
        }

        public static ISqlCompareCondition IsNotNull(string table, string column)
        {
            return new SqlCompareCondition(SqlField.Get(table, column) + " IS NOT NULL");
        }

        #region In / NotIn

        public static ISqlCompareCondition In<T>(string column, IEnumerable<T> values)
        {
            return InList(SqlField.Get(column), values, false);
        }

        public static ISqlCompareCondition In<T>(string table, string column, IEnumerable<T> values)
        {
            return InList(SqlField.Get(table, column), values, false);
        }

        public static ISqlCompareCondition In<T>(SqlField field, IEnumerable<T> values)
        {
            return InList(field, values, false);
        }

        public static ISqlCompareCondition In(SqlField field, ISqlQuery subQuery)
        {
            // The sub query's text is put inside parentheses unchanged.
            return new SqlCompareCondition(field + " IN (" + subQuery + ")");
        }

        /// <summary>
        /// Called with no values, this gives "1=1".
        /// </summary>
        public static ISqlCompareCondition NotIn<T>(string column, params T[] values)
        {
            return InList(SqlField.Get(column), values, true);
        }

        #endregion

        private static ISqlCompareCondition Compare(SqlField field, string sqlOperator, object value)
        {
            // "= NULL" is never true in SQL, so null or DBNull with = or <> becomes IS NULL or IS
            // NOT NULL. Other operators fall through with the formatted value.
            if (value == null || value is System.DBNull)
            {
                switch (sqlOperator)
                {
                    case "=":
                        return new SqlCompareCondition(field + " IS NULL");
                    case "<>":
                        return new SqlCompareCondition(field + " IS NOT NULL");
                }
            }

            return new SqlCompareCondition(field + " " + sqlOperator + " " + SqlFormatting.FormatValue(value));
        }

        private static ISqlCompareCondition InList<T>(SqlField field, IEnumerable<T> values, bool negate)
        {
            // Values are formatted first, and duplicates are removed by their SQL text. A null
            // list counts as empty.
            var list = (values ?? Enumerable.Empty<T>()).Select(v => SqlFormatting.FormatValue(v)).Distinct().ToList();
            if (list.Count == 0)
            {
                // "IN ()" is not valid SQL, so an empty list becomes the constant "1=0" (matches
                // nothing), or "1=1" when negated.
                return new SqlCompareCondition(negate ? "1=1" : "1=0");
            }

            return new SqlCompareCondition(field + (negate ? " NOT IN (" : " IN (") + string.Join(",", list) + ")");
        }
    }
}
