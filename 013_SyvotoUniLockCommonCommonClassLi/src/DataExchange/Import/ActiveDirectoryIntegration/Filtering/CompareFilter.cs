/*
 * Represents one comparison term of an LDAP search filter and renders it as text. ToString emits
 * "(name operator value)", where the name is given directly or looked up in DEProperties, and the
 * operator is one of =, >=, <= or :. The static helpers only fix the operator. DoesNotHaveFlag
 * wraps a HasFlag term in a LogicFilter, and every term, being an IAdFilter, can be placed inside
 * LogicFilter groups.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering
{
    public class CompareFilter : ICompareFilter
    {
        public enum Operator
        {
            Equals,
            GreaterOrEquals,
            LessOrEquals,
            HasFlag
        }

        public string PropertyName { get; private set; }
        public Operator CompareOperator { get; private set; }
        public object PropertyValue { get; private set; }
        /// <summary>
        /// Passed as the value to Equals, this gives "(name=*)", LDAP's test for an attribute being
        /// present.
        /// </summary>
        public const string WILDCARD = "*";

        private const string FORMAT = "({0}{1}{2})";
        private const string EQUALS = "=";
        private const string GREATER_OR_EQUALS = ">=";
        private const string LESS_OR_EQUALS = "<=";
        private const string HAS_FLAG = ":";

        /// <summary>
        /// Resolves the enum through DEProperties.GetPropertyName, which throws
        /// ArgumentOutOfRangeException for a value cast from an integer outside Property.
        /// </summary>
        public CompareFilter(DEProperties.Property property, Operator compareOperator, object propertyValue)
            : this(DEProperties.GetPropertyName(property), compareOperator, propertyValue)
        {
        }

        /// <summary>
        /// Nothing is validated here. The value's ToString text goes into the filter exactly as it
        /// prints, and a null value prints as empty, giving "(name=)".
        /// </summary>
        public CompareFilter(string propertyName, Operator compareOperator, object propertyValue)
        {
            PropertyName = propertyName;
            CompareOperator = compareOperator;
            PropertyValue = propertyValue;
        }

        public static CompareFilter Equals(DEProperties.Property property, object propertyValue)
        {
            return new CompareFilter(property, Operator.Equals, propertyValue);
        }

        public static CompareFilter Equals(string propertyName, object propertyValue)
        {
            return new CompareFilter(propertyName, Operator.Equals, propertyValue);
        }

        public static CompareFilter GreaterOrEquals(DEProperties.Property property, object propertyValue)
        {
            return new CompareFilter(property, Operator.GreaterOrEquals, propertyValue);
        }

        public static CompareFilter GreaterOrEquals(string propertyName, object propertyValue)
        {
            return new CompareFilter(propertyName, Operator.GreaterOrEquals, propertyValue);
        }

        public static CompareFilter LessOrEquals(DEProperties.Property property, object propertyValue)
        {
            return new CompareFilter(property, Operator.LessOrEquals, propertyValue);
        }

        public static CompareFilter LessOrEquals(string propertyName, object propertyValue)
        {
            return new CompareFilter(propertyName, Operator.LessOrEquals, propertyValue);
        }

        /// <summary>
        /// Takes only a string name; e.g. HasFlag("a", 2) renders as "(a:2)".
        /// </summary>
        public static CompareFilter HasFlag(string propertyName, object propertyValue)
        {
            return new CompareFilter(propertyName, Operator.HasFlag, propertyValue);
        }

        /// <summary>
        /// HasFlag wrapped in a Not group, so the output reads "(!(name:value))".
        /// </summary>
        public static LogicFilter DoesNotHaveFlag(string propertyName, object propertyValue)
        {
            return LogicFilter.Not(HasFlag(propertyName, propertyValue));
        }

        /// <summary>
        /// Throws for an Operator value outside the four members, and ToString passes that
        /// exception on.
        /// </summary>
        public static string GetCompareOperator(Operator compareOperator)
        {
            switch (compareOperator)
            {
                case Operator.Equals:
                    return EQUALS;
                case Operator.GreaterOrEquals:
                    return GREATER_OR_EQUALS;
                case Operator.LessOrEquals:
                    return LESS_OR_EQUALS;
                case Operator.HasFlag:
                    return HAS_FLAG;
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::GetCompareOperator  compareOperator = {1}", "Filter", compareOperator));
            }
        }

        public override string ToString()
        {
            // E.g. Equals(DEProperties.Property.sAMAccountName, "x") gives "(sAMAccountName=x)".
            // With the MemberOfNested name, whose suffix ends in ':', the '=' operator completes
            // the extensible-match form "name:rule:=value".
            return String.Format(FORMAT, PropertyName, GetCompareOperator(CompareOperator), PropertyValue);
        }
    }
}
