/*
 * Aggregates the status of the database server, database files and attachments, hardware polling,
 * picture folder and system resources into one shared SystemStatusOverview. Each watcher runs its
 * own background check loop and reports through WatchUpdated, which OnTestUpdated writes into
 * SystemStatus.Info before raising SystemWatchUpdated. InformationUpdated carries names such as
 * file and instance names into OnSystemParamatersUpdated. A one-second timer copies the poller
 * service state and switches the watchers between the 1 s and 10 s intervals depending on how
 * recently the status was read. Construct the object, call RunSystemTests once to register and
 * start the watchers, then call Dispose to stop them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.WatchDog;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch
{
	public class SystemTestThread : IDisposable
	{
		public delegate void SystemWatchEvent(SystemStatusInfo systemStatus);

		private readonly ManualResetEvent m_CoolDown;
		/// <summary>
		/// Fires OnCooldownTick immediately and then every 1000 ms, from construction until
		/// Dispose, even before RunSystemTests has started any watcher.
		/// </summary>
		private readonly Timer m_CooldownTimer;
		private readonly Impl.DBAttachmentWatch m_DataDBAttachment = new Impl.DBAttachmentWatch(DatabaseType.DataDb, "SysTestThread_AttachedData");
		private readonly Impl.DbFileWatch m_DataDBFileExisting = new Impl.DbFileWatch(DatabaseType.DataDb, "SysTestThread_DataFile");
		private readonly Impl.DBServerWatch m_DBServerStatus;
		private readonly Impl.DBAttachmentWatch m_LogDBAttachment = new Impl.DBAttachmentWatch(DatabaseType.LogDb, "SysTestThread_AttachedLog");
		private readonly Impl.DbFileWatch m_LogDBFileExisting = new Impl.DbFileWatch(DatabaseType.LogDb, "SysTestThread_LogFile");

		private readonly Impl.HWPollerWatch m_HWPollingStatus;
		private readonly Impl.PictureFolderWatch m_PictureFolder = new Impl.PictureFolderWatch("SysTestThread_PictureFolder");
		private readonly Impl.PollerToDBServerWatch m_PollerToDBServerConnection = new Impl.PollerToDBServerWatch("SysTestThread_PollerToDbConnection");
		private readonly Impl.SystemResourcesWatch m_SystemResources;

		/// <summary>
		/// Stays empty until RunSystemTests fills it, so ConnectNewDatabase, SlowDown, SpeedUp and
		/// Dispose reach no watcher before that call.
		/// </summary>
		private readonly List<SystemWatchBase> m_WatchList;
		private bool m_Disposed;

		/// <summary>
		/// m_Paused is true while the watchers run at the slow interval; m_ResumeFromPause asks the
		/// next timer tick to switch them back to the fast interval.
		/// </summary>
		private bool m_Paused, m_ResumeFromPause;

		public SystemTestThread(ISystemStatus systemStatus, IPollerFactory pollerFactory, string intialDataInstance)
		{
			SystemStatus = new SystemStatusOverview();

			m_HWPollingStatus = new Impl.HWPollerWatch(pollerFactory,  "SysTestThread_HardwarePolling");
			DBServerInstanceName = intialDataInstance;

			m_DBServerStatus = new Impl.DBServerWatch(intialDataInstance, "SysTestThread_SqlServerstatus");
			
			m_SystemResources = new Impl.SystemResourcesWatch(systemStatus, intialDataInstance, "SysTestThread_SystemResources");

			// Every watcher except the picture folder reports status here; only the two file
			// watches, the server watch and the picture folder publish information updates.
			m_PollerToDBServerConnection.WatchUpdated += OnTestUpdated;
			m_DBServerStatus.WatchUpdated += OnTestUpdated;
			m_DataDBFileExisting.WatchUpdated += OnTestUpdated;
			m_LogDBFileExisting.WatchUpdated += OnTestUpdated;
			m_DataDBAttachment.WatchUpdated += OnTestUpdated;
			m_LogDBAttachment.WatchUpdated += OnTestUpdated;
			m_HWPollingStatus.WatchUpdated += OnTestUpdated;
			m_SystemResources.WatchUpdated += OnTestUpdated;
			m_DataDBFileExisting.InformationUpdated += OnSystemParamatersUpdated;
			m_LogDBFileExisting.InformationUpdated += OnSystemParamatersUpdated;
			m_DBServerStatus.InformationUpdated += OnSystemParamatersUpdated;
			m_PictureFolder.InformationUpdated += OnSystemParamatersUpdated;

			m_CoolDown = new ManualResetEvent(true);
			m_CooldownTimer = new Timer(OnCooldownTick, null, 0, 1000);

			m_WatchList = new List<SystemWatchBase>();
			m_Paused = false;
			// Starts true, so a paused state is lifted on the first tick that finds a recent read.
			m_ResumeFromPause = true;
			m_Disposed = false;
		}

		public SystemStatusOverview SystemStatus { get; private set; }


		/// <summary>
		/// Reads and writes straight through to SystemStatus.Info, the same field that a
		/// DBServerConnection information update overwrites.
		/// </summary>
		public string DBServerInstanceName
		{
			get => SystemStatus.Info.DBServerInstanceName;
			set => SystemStatus.Info.DBServerInstanceName = value;
		}

		public event SystemWatchEvent SystemWatchUpdated;
		/// <summary>
		/// Carries the new interval: 1 second after SpeedUpWatches and 10 seconds after
		/// SlowDownWatches.
		/// </summary>
		public event Action<TimeSpan> UpdateSpeedChanged;

		~SystemTestThread()
		{
			if(!m_Disposed)
			{
				Dispose();
			}
		}
		/// <summary>
		/// Guarded by m_Disposed so that an explicit call followed by the finalizer does the work
		/// only once.
		/// </summary>
		public void Dispose()
		{
			if(!m_Disposed)
			{
				m_CoolDown?.Reset();
				// Free up the cool down wait handle
				m_CoolDown?.Close();

				// Dispose of the cooldown timer
				m_CooldownTimer?.Dispose();

				// For each watcher, Stop wakes its sleep, EndThread waits up to 5 seconds and then
				// aborts the thread, and Dispose is called last.
				foreach(SystemWatchBase watcher in m_WatchList)
				{
					watcher.Stop();
					watcher.EndThread();
					watcher.Dispose();
				}

				m_Disposed = true;
			}
		}

		/// <summary>
		/// Runs on the calling watcher's own thread. Any exception is caught and traced, so a
		/// failed update does not break that watcher's loop.
		/// </summary>
		public void OnTestUpdated(UniLockSystemItem testTarget, SystemInfoItemStatus testStatus)
		{
			try
			{
				if(testStatus == SystemInfoItemStatus.Error)
				{
					SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($@"TestTarget:{testTarget}  Status:{testStatus}", false, 2));
				}

				// Set the current update time as the starting progress tine
				SystemStatus.Info.StartingProgress = DateTime.UtcNow;

				switch(testTarget)
				{
					case UniLockSystemItem.DBServerConnection:
						SystemStatus.Info.DBServerStatus = testStatus;
						break;

					case UniLockSystemItem.DataDbFileExisting:
						SystemStatus.Info.DataDBFileExisting = testStatus;
						break;

					case UniLockSystemItem.LogDbFileExisting:
						SystemStatus.Info.LogDBFileExisting = testStatus;
						break;

					case UniLockSystemItem.DataDbAttachment:
						SystemStatus.Info.DataDBAttachment = testStatus;
						break;

					case UniLockSystemItem.LogDbAttachment:
						SystemStatus.Info.LogDBAttachment = testStatus;
						break;

					case UniLockSystemItem.HardwarePolling:
						SystemStatus.Info.HWPollingStatus = testStatus;
						break;

					// When the database server already reports Working, this entry is forced to
					// Working. For example, server Working with a test result of Error stores
					// Working, while server Error with a test result of Working stores Working
					// from the test.
					case UniLockSystemItem.PollerToDBServerConnection:
						// no db connect if no db instance
						// db instance not checked until DataDbConnect is executed
						if (SystemStatus.Info.DBServerStatus == SystemInfoItemStatus.Working)
						{
							SystemStatus.Info.PollerToDBServerConnection = SystemInfoItemStatus.Working;
						}
						else
						{
							SystemStatus.Info.PollerToDBServerConnection = testStatus;
						}
						break;

					case UniLockSystemItem.PollerServiceStatus:
						SystemStatus.Info.PollerServiceReady = testStatus;
						break;

					case UniLockSystemItem.SystemResources:
						SystemStatus.Info.SystemResourcesStatus = testStatus;
						break;

					// These enum values carry no status, so they only refresh StartingProgress and
					// still raise the event.
					case UniLockSystemItem.InvalidItem:
						break;

					case UniLockSystemItem.Count:
						break;
				}

				// Listeners receive the live Info instance, not a snapshot.
				SystemWatchUpdated?.Invoke(SystemStatus.Info);

			}
			catch(Exception exc)
			{
				Trace.TraceError(exc.Message);
			}

		}

		// This method executes as quickly as possible and returns with the freshest data available
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SystemStatusInfo GetNewestStatusSet(bool fast)
		{
			if (fast)
			{
				// The flag takes effect on the next cooldown tick, within about a second, and only
				// when the watchers are currently paused.
				m_ResumeFromPause = true; // Force a signal that we need the fastest response
			}

			// Synchronized locks on this instance, while this inner lock is on the SystemStatus
			// object.
			lock (SystemStatus)
			{
				SystemStatus.Info.SetReadUtcTime(DateTime.UtcNow);
			}

			return SystemStatus.Info;
		}

		/// <summary>
		/// Each watcher rebuilds its RegistrySettings. Because the method is synchronized, it
		/// cannot interleave with RunSystemTests.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void ConnectNewDatabase()
		{
			foreach(SystemWatchBase watcher in m_WatchList)
			{
				watcher.ConnectNewDatabase();
			}
		}

		// This method is used to continuously update the state of the service
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void RunSystemTests()
		{
			// Call this only once. A second call would add each watcher again and start its thread
			// a second time, which Thread.Start rejects.
			m_WatchList.Add(m_PollerToDBServerConnection);
			m_WatchList.Add(m_DBServerStatus);
			m_WatchList.Add(m_DataDBAttachment);
			m_WatchList.Add(m_LogDBAttachment);
			m_WatchList.Add(m_DataDBFileExisting);
			m_WatchList.Add(m_LogDBFileExisting);
			m_WatchList.Add(m_HWPollingStatus);
			m_WatchList.Add(m_PictureFolder);
			m_WatchList.Add(m_SystemResources);

			foreach(SystemWatchBase watcher in m_WatchList)
			{
				watcher.Start();
			}
		}

		/// <summary>
		/// Raised from the watcher threads. Only the four item types below are handled, and any
		/// other type is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void OnSystemParamatersUpdated(UniLockSystemItem updatedSystemItem, SystemInformationItem newInformation)
		{
			try
			{
				switch(updatedSystemItem)
				{
					case UniLockSystemItem.DataDbFileExisting:
						// Reads the file name stored under a fixed key in the copied information
						// item. A missing key throws, and the catch below traces it as a warning.
						SystemStatus.Info.DataDBFileName = newInformation["{1D356BDA-9A3E-44be-B485-995DA04D4DD3}"];
						break;

					case UniLockSystemItem.LogDbFileExisting:
						SystemStatus.Info.LogDBFileName = newInformation["{1D356BDA-9A3E-44be-B485-995DA04D4DD3}"];
						break;

					case UniLockSystemItem.DBServerConnection:
						SystemStatus.Info.DBServerInstanceName = newInformation["{BF4D50C4-E5C7-4f2c-8514-5038EDA11665}"];
						break;

					case UniLockSystemItem.PictureFolder:
						SystemStatus.Info.PictureFolder = newInformation["{53961943-DF27-49C4-89D1-FAAF3AE884C9}"];
						break;
				}
			}
			catch (Exception exc)
			{
				SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message, false, 2));
			}
		}

		/// <summary>
		/// Runs every second on a timer thread. The poller state is refreshed first, then at most
		/// one of the branches below adjusts the interval.
		/// </summary>
		private void OnCooldownTick(object stateData)
		{
			try
			{
				SetPollerServiceReady();
				SetPollerServiceState();

				// Slow down polling once it's been a while since any status has been requested
				if (SystemStatus.Info.ReadUtcTime == DateTime.MinValue)
				{
					// An unset read time counts as a fresh read, so no slowdown can follow
					// straight after start-up.
					SystemStatus.Info.SetReadUtcTime(DateTime.UtcNow);
				}
				else if (((DateTime.UtcNow - SystemStatus.Info.ReadUtcTime).Seconds >= 3) && !m_Paused)
				{
					// Requires at least 3 elapsed seconds and watchers that are not already
					// paused, so SlowDownWatches runs once per idle period.
					SlowDownWatches();
				}
				// Speed things back up again if the data recipient let us know they need current information, fast
				else if (m_Paused && m_ResumeFromPause)
				{
					SpeedUpWatches();
				}
			}
			catch(Exception ex)
			{
				SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, $"SystemTestThread::OnCooldownTick  {ex}");
			}
		}

		/// <summary>
		/// Clears both flags. The watchers switch to the fast interval after their current sleep
		/// ends.
		/// </summary>
		private void SpeedUpWatches()
		{
			// Speed up the pollers again
			foreach(SystemWatchBase watcher in m_WatchList)
			{
				watcher.SpeedUp();
			}

			m_Paused = false;
			m_ResumeFromPause = false;

			// Send out the new speed
			UpdateSpeedChanged?.Invoke(TimeSpan.FromSeconds(1));
		}

		/// <summary>
		/// Clears m_ResumeFromPause so that only a later fast read, which also refreshes the read
		/// time, can resume the fast interval.
		/// </summary>
		private void SlowDownWatches()
		{
			// Slow down the pollers to dial down system resource load
			foreach (SystemWatchBase watcher in m_WatchList)
			{
				watcher.SlowDown();
			}

			m_Paused = true;
			m_ResumeFromPause = false;

			// Send out the new speed
			UpdateSpeedChanged?.Invoke(TimeSpan.FromSeconds(10));
		}

		/// <summary>
		/// Running maps to Working and the five listed transitional or failed states map to
		/// Unknown. Any other state leaves the previous value in place.
		/// </summary>
		private void SetPollerServiceReady()
		{
			switch(ServerController.State)
			{
				case PollerModuleState.Initialized:
				case PollerModuleState.CriticalFailure:
				case PollerModuleState.Stopped:
				case PollerModuleState.Starting:
				case PollerModuleState.Stopping:
					SystemStatus.Info.PollerServiceReady = SystemInfoItemStatus.Unknown;
					break;

				case PollerModuleState.Running:
					SystemStatus.Info.PollerServiceReady = SystemInfoItemStatus.Working;
					break;
			}

		}
		private void SetPollerServiceState()
		{
			SystemStatus.Info.PollerServiceState = ServerController.State;
		}
	}
}
