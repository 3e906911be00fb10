/*
 * Keeps a size-limited, sorted collection of activity-log entries keyed by their Id. Every read
 * and write runs under a lock on that collection. GetLogs copies the values into a new list inside
 * the lock, so callers can enumerate the result while other threads keep adding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Syvoto.SharedLibrary.Collections;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.UniqueIndex;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
	public class ActivityLogBuffer : IActivityLogBuffer, IBaseLogBuffer
	{
		private readonly LimitedSizeSortedDictionary<UniqueId<System.DateTime>, LDLogEntryId> m_Logs;

		public int Count
		{
			get
			{
				object obj = this.m_Logs;
				int count;
				lock (obj)
				{
					count = this.m_Logs.Count;
				}
				return count;
			}
		}

		public event System.Action<LDLogEntryId> Added;

		public ActivityLogBuffer(uint maxLogCount)
		{
			this.m_Logs = new LimitedSizeSortedDictionary<UniqueId<System.DateTime>,LDLogEntryId>(maxLogCount);
		}

		public void Clear()
		{
			object obj = this.m_Logs;
			lock (obj)
			{
				this.m_Logs.Clear();
			}
		}

		public bool Add(LDLogEntryId log)
		{
			object obj = this.m_Logs;
			bool result;
			lock (obj)
			{
				result = this.m_Logs.Add(log.Id, log, 0u);
			}
			// Added fires only for entries the collection accepted, so a rejected insert raises no
			// event. It fires after the lock is released, so handlers do not hold up other callers
			// of the buffer.
			if (result)
			{
				this.NotifyAdded(log);
			}
			return result;
		}

		public List<LDLogEntryId> GetLogs()
		{
			object obj = this.m_Logs;
			List<LDLogEntryId> result;
			lock (obj)
			{
				result = this.m_Logs.Values.ToList<LDLogEntryId>();
			}
			return result;
		}

		private void NotifyAdded(LDLogEntryId log)
		{
			this.Added?.Invoke(log);
		}
	}
}
