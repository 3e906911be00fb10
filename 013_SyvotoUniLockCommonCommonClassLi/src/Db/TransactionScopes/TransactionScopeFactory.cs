using System;
using System.Transactions;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes
{
    /// <summary>
    /// Creates transaction scopes that always require a new transaction.
    /// </summary>
    public class TransactionScopeFactory : ITransactionScopeFactory
    {
        /// <summary>
        /// A shared factory; it holds no state.
        /// </summary>
        public static TransactionScopeFactory Instance { get; } = new TransactionScopeFactory();

        /// <summary>
        /// Gets a new read-committed transaction scope.
        /// </summary>
        /// <returns>The new transaction scope.</returns>
        public TransactionScope Get()
        {
            // ReadCommitted is the default isolation when the caller does not pick one. The scope
            // still uses RequiresNew, so it always opens its own transaction.
            return Get(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Gets a new transaction scope.
        /// </summary>
        /// <param name="isolationLevel">The isolation level of the transaction.</param>
        /// <param name="timeout">The timeout of the transaction; <c>null</c> to use the default.</param>
        /// <param name="isAsync">If set to <c>true</c> then the transaction flows across asynchronous continuations.</param>
        /// <returns>The new transaction scope.</returns>
        public TransactionScope Get(IsolationLevel isolationLevel, TimeSpan? timeout = null, bool isAsync = false)
        {
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = isolationLevel;

            // Only an explicit timeout replaces the value the new TransactionOptions already
            // holds.
            if (timeout.HasValue)
            {
                options.Timeout = timeout.Value;
            }

            // Without async flow, the ambient transaction does not follow an await. Disposing the
            // scope on a different thread then throws.
            if (isAsync)
            {
                // See https://devblogs.microsoft.com/dotnet/new-transactionscope-constructor-options-for-asynchronous-flow/
                // for information about TransactionScopeAsyncFlowOption.
                return new TransactionScope(TransactionScopeOption.RequiresNew, options, TransactionScopeAsyncFlowOption.Enabled);
            }

            // RequiresNew never joins an outer ambient transaction. A rollback of the outer
            // transaction does not undo a commit made in this scope.
            return new TransactionScope(TransactionScopeOption.RequiresNew, options);
        }
    }
}
