/*
 * Base for handlers that register data exchange timed tasks built from a list of driver setups and
 * later unregister them. AddExchangeTimedTasks asks the integration factory for the active tasks,
 * adds each one to the timed task handler and keeps its token. RemoveExchangeTimedTasks uses those
 * tokens to take the tasks out again.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange
{
    public abstract class DataExchangeTimedTaskHandler<TDriverSetup> where TDriverSetup : ExchangeDriverSetup
    {
        private readonly List<TimedTaskToken> m_ExchangeTimedTaskTokens;

        protected DataExchangeTimedTaskHandler(IBusinessLayerFactory bizLayerFactory)
        {
            BizLayerFactory = bizLayerFactory;
            m_ExchangeTimedTaskTokens = new List<TimedTaskToken>();
        }

        protected IBusinessLayerFactory BizLayerFactory { get; private set; }

        protected void AddExchangeTimedTasks(List<TDriverSetup> exchangeDriverSetups)
        {
            List<ITimedTask> exchangeTimedTasks = BizLayerFactory.GetIntegrationFactory().GetActiveExchangeTimedTasks(exchangeDriverSetups);

            // Tokens from an earlier call are dropped here without unregistering their tasks, so
            // RemoveExchangeTimedTasks must run before a second add if the old tasks are to be
            // removed.
            m_ExchangeTimedTaskTokens.Clear();
            foreach (ITimedTask exchangeTimedTask in exchangeTimedTasks)
            {
                BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Add(exchangeTimedTask);
                m_ExchangeTimedTaskTokens.Add(exchangeTimedTask.Token);
            }
        }

        protected void RemoveExchangeTimedTasks()
        {
            // The token list is not cleared, so calling this twice asks the handler to remove the
            // same tokens again.
            foreach (TimedTaskToken exchangeTimedTaskToken in m_ExchangeTimedTaskTokens)
            {
                BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Remove(exchangeTimedTaskToken);
            }
        }
    }
}
