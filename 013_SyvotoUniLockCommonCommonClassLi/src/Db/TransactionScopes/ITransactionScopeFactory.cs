/*
 * Factory for System.Transactions scopes, either with defaults or with an isolation level, an
 * optional timeout and an async flow flag.
 */
using System;
using System.Transactions;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes
{
  public interface ITransactionScopeFactory
  {
    TransactionScope Get();
    TransactionScope Get(IsolationLevel isolationLevel , TimeSpan? timeout = null, bool IsAsync = false);
  }
}
