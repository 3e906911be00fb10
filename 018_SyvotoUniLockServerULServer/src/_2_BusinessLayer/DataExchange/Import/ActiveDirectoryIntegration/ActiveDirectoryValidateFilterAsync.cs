/*
 * Asynchronous task that checks the AD connection first, then validates an LDAP filter against a
 * search path. It reports exactly one completion through NotifyCompleted.
 */
using System;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    public class ActiveDirectoryValidateFilterAsync : ActiveDirectoryAsyncBase
    {
        private readonly string m_SearchPath;
        private readonly string m_Filter;

        /// <summary>
        /// Contructor for validate ad filter.
        /// </summary>
        /// <param name="channelNumber">channelNumber used for logging</param>
        public ActiveDirectoryValidateFilterAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber, string searchPath, string filter, TimeSpan timeout = default(TimeSpan))
            : base(bizLayerFactory, channelNumber, timeout)
        {
            m_SearchPath = searchPath;
            m_Filter = filter;
        }

        public override void Start()
        {
            // Status starts as ERROR so an exception escaping the checks is reported as ERROR by
            // the finally block.
            AsyncTaskStatus taskStatus = AsyncTaskStatus.ERROR;
            try
            {
                // The filter is validated only when the connection check succeeds; the task still
                // reports FINISHED when that check returns false.
                if (ValidateConnection(1))
                {
                    ValidateFilter(m_SearchPath, m_Filter, 2);
                }
                taskStatus = AsyncTaskStatus.FINISHED;
            }
            finally
            {
                NotifyCompleted(taskStatus, 0, null, "", null);
            }
        }
    }
}
