// Stand-in for Z.EntityFramework.Plus' batch Delete and Update on an EF6 query: the rows the query
// selects are loaded into the query's own context, deleted or changed there and saved at once, and
// the number of rows is returned.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Z.EntityFramework.Plus
{
    public static class BatchDeleteExtensions
    {
        public static int Delete<T>(this IQueryable<T> query) where T : class
        {
            DbContext context = QueryContext.Of(query);
            List<T> rows = query.ToList();
            if (rows.Count == 0)
                return 0;

            context.Set<T>().RemoveRange(rows);
            context.SaveChanges();
            return rows.Count;
        }
    }

    /// <summary>The batch delete as an object: Execute deletes what the query selects, as Delete does.</summary>
    public class BatchDelete
    {
        public int Execute<T>(IQueryable<T> query) where T : class
        {
            return query.Delete();
        }
    }

    public static class BatchUpdateExtensions
    {
        public static int Update<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory) where T : class
        {
            var init = updateFactory.Body as MemberInitExpression;
            if (init == null)
                throw new ArgumentException("The update must be a member initialisation: x => new T { ... }", nameof(updateFactory));

            var setters = new List<Action<T>>();
            foreach (MemberAssignment binding in init.Bindings.OfType<MemberAssignment>())
            {
                var property = (PropertyInfo)binding.Member;
                var value = Expression.Lambda<Func<T, object>>(Expression.Convert(binding.Expression, typeof(object)), updateFactory.Parameters).Compile();
                setters.Add(row => property.SetValue(row, value(row)));
            }

            DbContext context = QueryContext.Of(query);
            List<T> rows = query.ToList();
            foreach (T row in rows)
                foreach (Action<T> setter in setters)
                    setter(row);

            context.SaveChanges();
            return rows.Count;
        }
    }

    internal static class QueryContext
    {
        /// <summary>The DbContext a DbSet or a query made from one belongs to.</summary>
        public static DbContext Of<T>(IQueryable<T> query)
        {
            object internalContext = Field(query.Provider, "_internalContext");
            if (internalContext == null)
                throw new NotSupportedException("The query does not come from a DbContext.");
            return (DbContext)internalContext.GetType().GetProperty("Owner", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(internalContext);
        }

        private static object Field(object target, string name)
        {
            for (Type type = target?.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return field.GetValue(target);
            }
            return null;
        }
    }
}
