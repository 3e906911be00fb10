// Stand-in for EntityFramework.Utilities' EFBatchOperation: the batch insert, update and merge that the
// callers use, carried out through the EF6 context itself (one SaveChanges per batch) instead of bulk SQL.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq.Expressions;

namespace EntityFramework.Utilities
{
    public static class EFBatchOperation
    {
        public static IEFBatchOperationBase<T> For<TContext, T>(TContext context, IDbSet<T> set)
            where TContext : DbContext
            where T : class
        {
            return new EFBatchOperation<TContext, T>(context, set);
        }
    }

    public interface IEFBatchOperationBase<T> where T : class
    {
        void InsertAll<TEntity>(IEnumerable<TEntity> items) where TEntity : class, T;

        void UpdateAll<TEntity>(IEnumerable<TEntity> items, Action<UpdateSpecification<TEntity>> updateSpecification) where TEntity : class, T;

        void MergeAll<TEntity>(IEnumerable<TEntity> items) where TEntity : class, T;
    }

    /// <summary>Names the columns an UpdateAll writes.</summary>
    public class UpdateSpecification<T>
    {
        internal Expression<Func<T, object>>[] Properties { get; private set; } = new Expression<Func<T, object>>[0];

        public UpdateSpecification<T> ColumnsToUpdate(params Expression<Func<T, object>>[] properties)
        {
            Properties = properties;
            return this;
        }
    }

    internal class EFBatchOperation<TContext, T> : IEFBatchOperationBase<T>
        where TContext : DbContext
        where T : class
    {
        private readonly TContext m_Context;
        private readonly IDbSet<T> m_Set;

        public EFBatchOperation(TContext context, IDbSet<T> set)
        {
            m_Context = context;
            m_Set = set;
        }

        /// <summary>
        /// The library writes these rows with a bulk copy and does not attach them. Here each item
        /// is added to the set and stays tracked by the context after SaveChanges.
        /// </summary>
        public void InsertAll<TEntity>(IEnumerable<TEntity> items) where TEntity : class, T
        {
            foreach (TEntity item in items)
                m_Set.Add(item);
            m_Context.SaveChanges();
        }

        public void UpdateAll<TEntity>(IEnumerable<TEntity> items, Action<UpdateSpecification<TEntity>> updateSpecification) where TEntity : class, T
        {
            var specification = new UpdateSpecification<TEntity>();
            updateSpecification(specification);

            bool validate = m_Context.Configuration.ValidateOnSaveEnabled;
            m_Context.Configuration.ValidateOnSaveEnabled = false;
            try
            {
                foreach (TEntity item in items)
                {
                    // Attach throws when the context already tracks another entity with the same
                    // key, which the library's SQL update does not do.
                    m_Set.Attach(item);
                    var entry = m_Context.Entry(item);
                    foreach (var property in specification.Properties)
                        entry.Property(PropertyName(property)).IsModified = true;
                }
                m_Context.SaveChanges();
            }
            finally
            {
                m_Context.Configuration.ValidateOnSaveEnabled = validate;
            }
        }

        public void MergeAll<TEntity>(IEnumerable<TEntity> items) where TEntity : class, T
        {
            var list = new List<T>();
            foreach (TEntity item in items)
                list.Add(item);
            // Inserts the rows whose key is new and updates the others.
            m_Set.AddOrUpdate(list.ToArray());
            m_Context.SaveChanges();
        }

        private static string PropertyName<TEntity>(Expression<Func<TEntity, object>> property)
        {
            Expression body = property.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
