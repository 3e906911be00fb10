/*
 * Groups filter terms under an LDAP And, Or or Not operator and renders the group in prefix
 * notation, such as "(&(a=1)(b=2))". Children can be CompareFilter terms or nested LogicFilter
 * groups, so trees of any depth render recursively through ToString. Children that render as empty
 * drop out of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering
{
    public class LogicFilter : ILogicFilter
    {
        public enum Operator
        {
            And,
            Or,
            Not
        }

        public Operator LogicOperator { get; private set; }
        public IEnumerable<IAdFilter> FilterList { get; private set; }

        private const string FORMAT = "({0}{1})";
        private const string AND = "&";
        private const string OR = "|";
        private const string NOT = "!";

        /// <summary>
        /// Keeps the sequence as passed, without copying it, and ToString enumerates it afresh on
        /// every call. The params overloads copy their array into a list first.
        /// </summary>
        public LogicFilter(Operator logicOperator, IEnumerable<IAdFilter> filterList)
        {
            LogicOperator = logicOperator;
            FilterList = filterList;
        }

        public LogicFilter(Operator logicOperator, params IAdFilter[] filterList)
            : this(logicOperator, filterList.ToList())
        {
        }

        public static LogicFilter And(IEnumerable<IAdFilter> filterList)
        {
            return new LogicFilter(Operator.And, filterList);
        }

        public static LogicFilter And(params IAdFilter[] filterList)
        {
            return LogicFilter.And(filterList.ToList());
        }

        public static LogicFilter Or(IEnumerable<IAdFilter> filterList)
        {
            return new LogicFilter(Operator.Or, filterList);
        }

        public static LogicFilter Or(params IAdFilter[] filterList)
        {
            return LogicFilter.Or(filterList.ToList());
        }

        public static LogicFilter Not(IEnumerable<IAdFilter> filterList)
        {
            return new LogicFilter(Operator.Not, filterList);
        }

        public static LogicFilter Not(params IAdFilter[] filterList)
        {
            return LogicFilter.Not(filterList.ToList());
        }

        public static string GetLogicOperator(Operator logicOperator)
        {
            switch (logicOperator)
            {
                case Operator.And:
                    return AND;
                case Operator.Or:
                    return OR;
                case Operator.Not:
                    return NOT;
                default:
                    throw new ArgumentOutOfRangeException(String.Format("{0}::GetLogicOperator  logicOperator = {1}", "Filters", logicOperator));
            }
        }


        /// <summary>
        /// E.g. And(Equals("a",1), Or()) renders as "(a=1)": the empty Or adds nothing, and an And
        /// or Or left with one child returns that child without a wrapper. Not is always wrapped,
        /// so Not(Equals("a",1)) gives "(!(a=1))". A group with no non-empty children returns an
        /// empty string, so an enclosing group skips it in turn.
        /// </summary>
        public override string ToString()
        {
            if (!this.FilterList.Any()) return string.Empty;

            int filterSequenceCount = 0;
            StringBuilder filterSequence = new StringBuilder();
            foreach (IAdFilter filter in FilterList)
            {
                string filters = filter.ToString();
                if (!String.IsNullOrEmpty(filters))
                {
                    filterSequenceCount++;
                    filterSequence.Append(filters);
                }
            }
            if (filterSequenceCount == 0) return string.Empty;
            if (LogicOperator != Operator.Not && filterSequenceCount == 1) return filterSequence.ToString();
            return String.Format(FORMAT, GetLogicOperator(LogicOperator), filterSequence);
        }
    }
}
