using System;
using System.Linq.Expressions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
    /// <summary>
    /// Builds the log entry filters the loaders hand to Entity Framework. And/Or join two filters
    /// into one lambda over a single parameter (the second filter's parameter is replaced by the
    /// first's), so the result stays translatable to SQL.
    /// </summary>
    public static class PredicateBuilder
    {
        /// <summary>
        /// A filter that matches every entry; the start of an And chain.
        /// </summary>
        public static Expression<Func<T, bool>> True<T>()
        {
            return item => true;
        }

        /// <summary>
        /// A filter that matches no entry; the start of an Or chain.
        /// </summary>
        public static Expression<Func<T, bool>> False<T>()
        {
            return item => false;
        }

        public static Expression<Func<T, bool>> Create<T>(Expression<Func<T, bool>> predicate)
        {
            return predicate;
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            return Combine(first, second, Expression.AndAlso);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            return Combine(first, second, Expression.OrElse);
        }

        private static Expression<Func<T, bool>> Combine<T>(Expression<Func<T, bool>> first, Expression<Func<T, bool>> second, Func<Expression, Expression, BinaryExpression> merge)
        {
            Expression secondBody = new ParameterReplacer(second.Parameters[0], first.Parameters[0]).Visit(second.Body);
            return Expression.Lambda<Func<T, bool>>(merge(first.Body, secondBody), first.Parameters);
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression m_From;
            private readonly ParameterExpression m_To;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                m_From = from;
                m_To = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == m_From ? m_To : base.VisitParameter(node);
            }
        }
    }
}
