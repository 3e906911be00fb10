/*
 * Holds a bitwise mask and its operator and renders them as a T-SQL fragment such as "& 12", which
 * ExpressionBitBound places after a column name. The static constructor fills a lookup table once,
 * mapping each BitAssignmentOperator to its symbol. ToString and the implicit string conversion
 * both read that table.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Configuration.Provider;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public class BitPatternMatch
    {
        #region [ data members ]
        
        private static Dictionary<BitAssignmentOperator, string> m_assignmentOperatorValues;

        #endregion

        #region [ properties ]

        public Int32 Pattern { get; set; }

        public BitAssignmentOperator PatternType { get; set; }

        #endregion

        #region [ constructor ]

        public BitPatternMatch(BitAssignmentOperator match, Int32 value)
        {
            this.Pattern = value;
            this.PatternType = match;
        }

        #endregion

        #region [ methods ]

        public override string ToString()
        {
            // Looks up the symbol for PatternType, so an operator missing from the table throws
            // KeyNotFoundException. Example: Or with Pattern 5 gives "| 5".
            return String.Format("{0} {1}", m_assignmentOperatorValues[this.PatternType], this.Pattern);
        }

        #endregion

        #region [ overloaded operators ]

        public static implicit operator string(BitPatternMatch match)
        {
            // A null match throws NullReferenceException here, because ToString is called on it.
            return match.ToString();
        }

        #endregion

        #region [ static constructors ]

        static BitPatternMatch()
        {
            m_assignmentOperatorValues = new Dictionary<BitAssignmentOperator, string>();
            m_assignmentOperatorValues.Add (BitAssignmentOperator.And, "&");
            m_assignmentOperatorValues.Add(BitAssignmentOperator.Or, "|");
            m_assignmentOperatorValues.Add(BitAssignmentOperator.Not, "~");
        }

        #endregion
    }
}
