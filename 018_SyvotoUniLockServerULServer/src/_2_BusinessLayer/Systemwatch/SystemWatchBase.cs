using System;
using System.Threading;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.SharedLibrary.Configuration;
using Syvoto.SharedLibrary.Threading;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.WatchDog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch
{
	public abstract class SystemWatchBase : ISystemItemWatch, IDisposable
	{
		// This is the thread that will be executed when the checker 
		protected Thread m_Thread;
		private readonly int m_SlowCheckInterval;
		private readonly int m_FastCheckInterval;
		private readonly UniLockSystemItem m_Type;
		private readonly ThreadRunHandler m_RunHandler;
		private SystemInfoItemStatus? m_LastKnownStatus;
		private int m_CheckInterval;

		protected abstract object TestData { get; }
		protected abstract SystemInfoItemStatus PerformTest(object testData = null);

		/// <summary>
		/// Defaults are one second when fast and ten seconds when slow.
		/// </summary>
		protected SystemWatchBase(UniLockSystemItem itemType) : this(itemType,1000/*Every Second*/, 10000 /*Ten seconds*/) {}

		protected SystemWatchBase(UniLockSystemItem itemType, int fastCheckInterval, int slowCheckInterval)
		{
			m_FastCheckInterval = fastCheckInterval;
			m_SlowCheckInterval = slowCheckInterval;
			// Watches begin at the slow interval until SpeedUp is called.
			m_CheckInterval = slowCheckInterval;

			m_Type = itemType;
			m_RunHandler = new ThreadRunHandler(true);
			// Starts at Error so GetCurrentStatus reports Error before the first test completes.
			m_LastKnownStatus = SystemInfoItemStatus.Error;

			InformationUpdateTrunc = new SystemInformationItem();

			Enabled = true;
			m_Thread = new Thread(RunWatchdog);
			// Loads the registry settings in the constructor, so RegSettings is available to
			// derived watchers before the thread starts.
			ConnectNewDatabase();
		}

		protected SystemInformationItem InformationUpdateTrunc { get; private set; }
		protected RegistrySettings RegSettings { get; private set; }

		// Watch has obtained a new item, publish it
		public event Action<UniLockSystemItem, SystemInfoItemStatus> WatchUpdated;
		public event Action<UniLockSystemItem, SystemInformationItem> InformationUpdated;

		public bool Enabled { get; set; }

		protected string CreateConnectionString(string catalog)
		{
			// make build the connection to the db
			System.Data.SqlClient.SqlConnectionStringBuilder connBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
			// A missing DataInstance value becomes an empty data source instead of null.
			string InstanceName = RegSettings["DataInstance"];

			if (InstanceName == null)
			{
				InstanceName = string.Empty;
			}
			connBuilder.DataSource = InstanceName;
			connBuilder.Encrypt = false;
			connBuilder.InitialCatalog = catalog;
			// Pooling is off so each check opens a real connection and reflects the server's
			// current state.
			connBuilder.Pooling = false;
			connBuilder.WorkstationID = Environment.MachineName;
			connBuilder.IntegratedSecurity = true;
			connBuilder.ConnectTimeout = 15;
			return connBuilder.ToString();
		}


		// Prepare to finish the thread
		public void EndThread()
		{
			// Waits up to five seconds for the loop to end before aborting the thread.
			if(!m_Thread.Join(5000))
			{
				m_Thread.Abort();
			}
		}

		public void Start()
		{
			m_Thread.IsBackground = true;
			// A Thread can be started only once; calling Start again throws (Restart starts a new
			// thread).
			m_Thread.Start();
		}

		// To stop the thread, set the running flag to false
		public void Stop()
		{
			// Only interrupts the sleep and clears the running flag of the handler; the thread
			// leaves its loop at the next check.
			m_RunHandler?.AbortSleep();
		}

		// Stop and restart the thread
		public void Restart()
		{
			Stop();
			m_RunHandler.Sleep(m_FastCheckInterval);
			// The stopped thread is ended and, as a thread runs only once, a new one takes its place.
			if(m_Thread.IsAlive)
			{
				EndThread();
			}
			m_RunHandler.Run();
			m_Thread = new Thread(RunWatchdog) { Name = m_Thread.Name };
			Start();
		}

		public virtual SystemInfoItemStatus Run()
		{
			return PerformTest();
		}

		public void Dispose()
		{
			//Do Nothing
		}

		public virtual void ConnectNewDatabase()
		{
			RegSettings = new RegistrySettings("Syvoto", @"UniLock\2.0");
		}

		public virtual void SlowDown()
		{
			m_CheckInterval = m_SlowCheckInterval;
		}

		public virtual void SpeedUp()
		{
			m_CheckInterval = m_FastCheckInterval;
		}

		public void RunWatchdog()
		{
			if(Enabled)
			{
				try
				{
					while(m_RunHandler.Running)
					{
						try
						{
							// The status is published after every test, even when it is unchanged.
							m_LastKnownStatus = PerformTest(TestData);
							{
								WatchUpdated?.Invoke(m_Type, m_LastKnownStatus.Value);
							}
						}
						catch(Exception)
						{
						}
						// The interval is read fresh on each pass, so SlowDown and SpeedUp
						// take effect after the current sleep. A check that throws waits too.
						m_RunHandler.Sleep(m_CheckInterval);
					}
				}
				catch(ObjectDisposedException)
				{
				}

			}
		}
		protected SystemInfoItemStatus GetCurrentStatus()
		{
			SystemInfoItemStatus returnVal = SystemInfoItemStatus.Error;

			if(m_LastKnownStatus != null)
			{
				returnVal = m_LastKnownStatus.Value;
			}

			return returnVal;
		}

		protected void SignalTruncUpdate()
		{
			// Subscribers get a copy, so later changes to the trunc do not alter an item already
			// published.
			InformationUpdated?.Invoke(m_Type, InformationUpdateTrunc.Copy());
		}
	}
}
