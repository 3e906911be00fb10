/*
 * Registers one timed task per active exchange driver setup with the shared timed-task handler,
 * and keeps their tokens so the tasks can be removed later. Derived classes call
 * AddExchangeTimedTasks to start tasks, and they must call RemoveExchangeTimedTasks before adding
 * again. Add clears the token list without removing the tasks those tokens referred to.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
  public abstract class ExchangeTimedTaskHandler<TDriverSetup> where TDriverSetup : ExchangeDriverSetup
  {
    #region ctor

    protected ExchangeTimedTaskHandler(IBusinessLayerFactory bizLayerFactory)
    {
      m_BizLayerFactory = bizLayerFactory;
      m_ExchangeTimedTaskTokens = new List<TimedTaskToken>();
    }

    #endregion

    #region "protected"

    // Add new exchange timed task for each active driver setup
    protected void AddExchangeTimedTasks(List<TDriverSetup> exchangeDriverSetups)
    {
      var timedTasks = m_BizLayerFactory.GetIntegrationFactory().GetActiveExchangeTimedTasks<TDriverSetup>(exchangeDriverSetups);

      m_ExchangeTimedTaskTokens.Clear();
      foreach(ITimedTask exchangeTimedTask in timedTasks)
      {
        m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Add(exchangeTimedTask);
        m_ExchangeTimedTaskTokens.Add(exchangeTimedTask.Token);
      }
    }

    // Remove all running exchange timed task and handlers
    protected void RemoveExchangeTimedTasks()
    {
      // Removed tokens stay in the list until the next AddExchangeTimedTasks call clears it.
      foreach(TimedTaskToken token in m_ExchangeTimedTaskTokens)
      {
        m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Remove(token);
      }
    }
    #endregion

    #region "private"
    protected readonly IBusinessLayerFactory m_BizLayerFactory;
    private readonly List<TimedTaskToken> m_ExchangeTimedTaskTokens;
    #endregion
  }
}
