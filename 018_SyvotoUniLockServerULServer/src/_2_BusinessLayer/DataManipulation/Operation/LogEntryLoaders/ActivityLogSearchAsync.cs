  /*
   * Runs one activity-log search on a worker thread while the calling thread waits and reports
   * progress. Start times the search, launches SearchTask, then polls in AwaitTask, sending
   * elapsed-time progress every 100 ms until the worker ends. SearchTask picks a loader call from
   * the config kind, sends the found entries back as progress batches through SendLogs, and
   * reports completion in its finally block. The m_NotifyProgress flag is shared between the two
   * threads, so the poller stops sending time-only updates once results start going out.
   */
  using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public class ActivityLogSearchAsync : AsyncTaskBase
	{
		private readonly ILogEntryManipulator m_LogEntryManipulator;

		private readonly ActivityLogSearchConfig m_Config;

		// Async
		private Stopwatch m_SearchElapsed;
		private Thread m_SearchThread;
		private bool m_NotifyProgress;

		public ActivityLogSearchAsync(ILogEntryManipulator logEntryManipulator, ActivityLogSearchConfig config)
		{
			m_LogEntryManipulator = logEntryManipulator;
			m_Config = config;

			// The timeout set here also feeds GetCommandTimeout, so each database command gets
			// half of it.
			SetTimeout(m_Config.Timeout);
		}

		#region AsyncTaskBase
		public override void Start()
		{
			m_SearchElapsed = Stopwatch.StartNew();
			m_NotifyProgress = true;

			m_SearchThread = new Thread(SearchTask);
			m_SearchThread.Start();

			// AwaitTask returns once the search thread has finished. Time it spends in a wait or
			// sleep state does not end the wait.
			AwaitTask();

			Console.WriteLine("ActivityLogSearchAsync::Start  Elapsed  seconds  {0}",
				m_SearchElapsed.Elapsed.TotalSeconds);
		}

		/// <summary>
		/// Reports completion with an empty result first, then gives the worker one second to
		/// finish before aborting it.
		/// </summary>
		public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Aborted)
		{
			this.NotifyCompleted(status, 0, new ActivityLogSearchResult(UniLockDBResult.EmptyResultSet), "");

			// Kill Search Thread
			if (m_SearchThread != null && !m_SearchThread.Join(1000))
			{
				// Abort raises ThreadAbortException inside SearchTask, whose handler reports
				// Aborted with an empty result set.
				m_SearchThread.Abort();
			}
		}

		private void SearchTask()
		{
			AsyncTaskStatus completionStatus = AsyncTaskStatus.Failed;
			UniLockDBResult result = UniLockDBResult.Error;
			var logs = new List<dbLogEntry>();
			try
			{
				// Search Logs
				switch (m_Config.Kind)
				{
					case LogSearchKind.Polling:
					case LogSearchKind.Operator:
					case LogSearchKind.Default:
					case LogSearchKind.ValidEventsCount:
						// The config is cast with as, so a config of the wrong subtype arrives as
						// null and the helper returns Error without querying. The status still
						// ends as Completed, and the Error travels in the result.
						result = SearchDefault(ref logs, m_Config as ActivityLogSearchConfigDefault);
						break;
					case LogSearchKind.RarelyUsedKeys:
						result = SearchRarelyUsedKeys(ref logs, m_Config as ActivityLogSearchConfigRarelyUsedKeys);
						break;
					case LogSearchKind.UnusedKeys:
						result = SearchUnusedKeys(ref logs, m_Config as ActivityLogSearchConfigUnusedKeys);
						break;
				}

				// Stops the polling loop from interleaving elapsed-only progress with the result
				// batches below.
				m_NotifyProgress = false;

				// Notify Result
				SendLogs(logs);

				completionStatus = AsyncTaskStatus.Completed;
			}
			// Thread was aborted (asked to stop the process)
			catch (ThreadAbortException e)
			{
				completionStatus = AsyncTaskStatus.Aborted;
				result = UniLockDBResult.EmptyResultSet;

				SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceWarning(
					"ActivityLogSearchAsync::SearchTask  Search aborted  ThreadAbortException  {0}", e.Message);
			}
			catch (Exception e)
			{
				SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(
					"ActivityLogSearchAsync::SearchTask  Exception  {0}", e);
			}
			finally
			{
				// Notify Completed
				NotifyCompleted(completionStatus, 0, new ActivityLogSearchResult(result), "");
			}
		}

		/// <summary>
		/// Sends a progress message before it first checks the worker, so even an instant search
		/// makes the caller wait one 100 ms pause.
		/// </summary>
		private void AwaitTask()
		{
			do
			{
				// Notify Progress
				if (m_NotifyProgress)
				{
					this.NotifyProgress(0, string.Empty, 0, new ActivityLogSearchProgress(m_SearchElapsed.Elapsed));
				}

				System.Threading.Thread.Sleep(100);
			} while (m_SearchThread.IsAlive);
		}
		#endregion

		#region Search Helpers
		private UniLockDBResult SearchDefault(ref List<dbLogEntry> logs, ActivityLogSearchConfigDefault config)
		{
			if (config == null)
			{
				return UniLockDBResult.Error;
			}

			return m_LogEntryManipulator.Load(out logs, config.Kind, config.SearchParameters,
				config.MaxRecordsToGet, GetCommandTimeout());
		}

		private UniLockDBResult SearchRarelyUsedKeys(ref List<dbLogEntry> logs, ActivityLogSearchConfigRarelyUsedKeys config)
		{
			if (config == null)
			{
				return UniLockDBResult.Error;
			}

			return m_LogEntryManipulator.LoadRarelyUsedKeys(out logs, config.FromDate, config.ToDate,
				config.KeyCount, GetCommandTimeout());
		}

		private UniLockDBResult SearchUnusedKeys(ref List<dbLogEntry> logs, ActivityLogSearchConfigUnusedKeys config)
		{
			if (config == null)
			{
				return UniLockDBResult.Error;
			}

			return m_LogEntryManipulator.LoadInvalidKeys(out logs,
				config.NotActiveKeys, config.OutsideValidityKeys, GetCommandTimeout());
		}

		/// <summary>
		/// Sends the entries in batches of 500 as progress messages. For 1,200 entries the batches
		/// start at 0, 500 and 1,000, holding 500, 500 and 200. An empty list still produces one
		/// message with no entries, because the loop test follows the first send.
		/// </summary>
		private void SendLogs(List<dbLogEntry> logs)
		{
			int count = 0;
			int take = 500;
			do
			{
				// Notify Progress
				NotifyProgress(0, string.Empty, 0, new ActivityLogSearchProgress(m_SearchElapsed.Elapsed,
					logs.Skip(count).Take(take)));
				count += take;

			} while (count < logs.Count);
		}
		#endregion

		#region Misc Helpers
		/// <summary>
		/// Half the task timeout in whole seconds. Convert.ToInt32 rounds to even, so 45 s gives 22
		/// and 60 s gives 30.
		/// </summary>
		private int GetCommandTimeout()
		{
			return Convert.ToInt32(Timeout.TotalSeconds / 2);
		}
		#endregion
	}
}
