using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
	/// <summary>
	/// Abstract class for live locality objects
	/// </summary>
	public abstract class LocalityLiveDataBase : LiveDataBase, IEncryptionUnitLiveData
	{
		#region Constants

		/// <summary>
		///  Message to be displayed when waiting for the next retry
		/// </summary>
		protected const string AWAITING_NEXT_CALL_TRY_WITH_COUNT = "Ingen forbindelse - Næste forsøg kl. {0} ({1}/{2} forsøg)";

		/// <summary>
		/// Message to be displayed when waiting for the next retry
		/// </summary>
		protected const string AWAITING_NEXT_CALL_TRY = "Ingen forbindelse - Næste forsøg kl. {0}";

		/// <summary>
		///  Message to be displayed when waiting for the next retry
		/// </summary>
		protected const string AWAITING_NEXT_CALL_TRY_WITH_LOCALITY = "Ingen forbindelse til '{0}' - Næste forsøg kl. {1} ({2}/{3} forsøg)";

		/// <summary>
		/// Message to be displayed when waiting for the next retry
		/// </summary>
		protected const string AWAITING_NEXT_TASK_WITH_LOCALITY = "Ingen forbindelse til '{0}' - Næste forsøg kl. {1}";

		/// <summary>
		/// Message to be displayed when waiting for the next retry
		/// </summary>
		protected const string AWAITING_NEXT_TASK_WITH_LOCALITY_NO_ERROR = "Næste opkald: '{0}' kl. {1}";

		/// <summary>
		/// Message to be displayed when awaiting the next task
		/// </summary>
		protected const string AWAITING_NEXT_TASK = "Venter på næste opgave.";

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets locality
		/// </summary>
		public ILocality Locality { get; set; }

		/// <summary>
		/// Gets or sets time of next call try
		/// </summary>
		public DateTime NextCallTry { get; set; }

		/// <summary>
		/// Gets or sets time of next polling state
		/// </summary>
		public DateTime NextPollingTime { get; set; }

		/// <summary>
		/// Gets or sets next time for checking for anything to transmit
		/// </summary>
		public UInt32 CheckTime { get; set; }

		/// <summary>
		/// Gets or sets polling time
		/// </summary>
		public UInt32 PollingTime { get; set; }

		/// <summary>
		/// Gets security properties
		/// </summary>
		public override ISecurity Security => Locality.Security;

		/// <summary>
		/// Extra message control points
		/// </summary>
		protected HashSet<long> ExtraMessageKPunkts;

		/// <summary>
		///  Extra poll control points
		/// </summary>
		protected HashSet<long> ExtraPollingKPunkts;

		#endregion

		#region Constructors

		/// <summary>
		/// Initialize class
		/// </summary>
		/// <param name="locality">devicce data</param>
		/// <param name="connection">connection data</param>
		/// <param name="security">security data</param>
		/// <param name="pollerObjectsChanged">poller change observer</param>
		/// <param name="controlUnitContainer">control unit data</param>
		/// <param name="modemSetup">modem data</param>
		protected LocalityLiveDataBase(Gateway locality, GatewayConnector connection, DomainSecurityV2 security,
										IPollerObjectsChanged pollerObjectsChanged, IControlUnitContainer controlUnitContainer, ModemSetup modemSetup)
		{
			// This is the subclass's own private Init_exe, separate from the base one. It creates
			// the k-point sets that the add, get and clear methods lock on.
			Init_exe();
			// Locality must be assigned before the status calls below, because Security is read
			// through Locality.
			Locality = LDLocality.Create(locality, connection, security, pollerObjectsChanged, controlUnitContainer, modemSetup);
			AccessCodeStatus = GetAccessCodeStatus();
			EncryptionKeyStatus = GetEncryptionKeyStatus();
		}

		/// <summary>
		/// Initialize class
		/// </summary>
		protected LocalityLiveDataBase()
		{
			// With this constructor Locality stays null until it is assigned. The OID, name and
			// polling methods guard against that null.
			Init_exe();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds external k-point which to be requested 1 time
		/// </summary>
		/// <param name="oid">object oid</param>
		public virtual void AddExtraMessageKPunkt(long oid)
		{
			// The set itself is the lock, so adds, copies and clears on it do not interleave. A
			// duplicate oid is stored only once.
			lock (ExtraMessageKPunkts)
				ExtraMessageKPunkts.Add(oid);
		}

		/// <summary>
		/// Adds external k-point to polling requests
		/// </summary>
		/// <param name="oid">object oid</param>
		public virtual void AddExtraPollingKPunkt(long oid)
		{
			lock (ExtraPollingKPunkts)
				ExtraPollingKPunkts.Add(oid);
		}

		/// <summary>
		/// Calculates next planned polling
		/// </summary>
		public virtual void CalculateNextPlannedPollingTime()
		{
			// The next polling time is one minute after the controller's current time, not after
			// the now value passed to other methods.
			NextPollingTime = TimeController.GetCurrentTime().AddMinutes(1.0);
		}

		/// <summary>
		/// Gets a string list of all external k-point oids
		/// </summary>
		/// <returns>list of k-point oids</returns>
		public List<long> GetExtraPollingControlUnitsList()
		{
			List<long> list;
			// A copy is returned, so callers can iterate it while other threads change the set.
			lock (ExtraPollingKPunkts)
				list = ExtraPollingKPunkts.ToList();

			return list;
		}

		/// <summary>
		/// Gets extra message control units list
		/// </summary>
		/// <returns>extra msg control unit list</returns>
		public List<long> GetExtraMessageControlUnitsList()
		{
			List<long> list;
			lock (ExtraMessageKPunkts)
				list = ExtraMessageKPunkts.ToList();
			return list;
		}

		/// <summary>
		/// Fill item with new data
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="connection">connector</param>
		/// <param name="modemSetup">modem settings</param>
		/// <param name="securityV2">new security data</param>
		public virtual void Fill(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
		{
			if (source != null)
			{
				// The locality copy and the status refresh happen under one lock, so the statuses
				// match the security data just copied.
				lock (this)
				{
					Locality.CopyFrom(source, connection, modemSetup, securityV2);
					UpdateValidEncryptionStatus();
				}
			}
		}

		/// <summary>
		/// Fill item with new data
		/// </summary>
		/// <param name="source">source</param>
		public override void Fill(ILiveData source)
		{
			if (source != null)
			{
				// The base class copies the connection, online and encryption status first. The
				// locality data is then copied only from a source that has one.
				base.Fill(source);
				ILocalityLiveData locLiveData = source as ILocalityLiveData;
				if (locLiveData != null)
				{
					Locality.CopyFrom(locLiveData.Locality);
				}
			}
		}

		/// <summary>
		/// Clears extra polling k-point list
		/// </summary>
		public void ClearExtraPollingKPunkts()
		{
			lock (ExtraPollingKPunkts)
				ExtraPollingKPunkts.Clear();
		}

		/// <summary>
		/// Clears extra message k-point list
		/// </summary>
		public void ClearExtraMessageKPunkts()
		{
			lock (ExtraMessageKPunkts)
				ExtraMessageKPunkts.Clear();
		}

		/// <summary>
		/// Called when the connection to the device does not open
		/// </summary>
		/// <param name="now">the current time</param>
		public override void HandleFailedToOpenConnection(DateTime now)
		{
			NumberOfFailedCalls++;
			// Unlike the base class, a retry here also schedules NextCallTry, and the count is
			// raised inside CalcNextCallTry.
			if (NumberOfRetryCalls < MaxNumbersOfRetryCalls)
			{
				lock (this)
				{
					ConnectStatus = ConnectionStatus.ConnectionFailed;
					CalcNextCallTry(now);
				}
			}
			else
			{
				ResetRetryCalls();
			}
		}

		/// <summary>
		/// Calculates next call try
		/// </summary>
		/// <param name="now">current date</param>
		protected virtual void CalcNextCallTry(DateTime now)
		{
			// Example: a failure at 12:00:00 with the default of 10 seconds gives a next try at
			// 12:00:10.
			NextCallTry = now.AddSeconds(SecondsBetweenRetries);
			NumberOfRetryCalls++;
		}

		/// <summary>
		/// Sets this locality as online
		/// </summary>
		public override void SetOnline()
		{
			// A successful connect also pushes the next planned poll forward.
			base.SetOnline();
			CalculateNextPlannedPollingTime();
		}

		/// <summary>
		/// Gets the awaiting next call try text
		/// </summary>
		/// <param name="nextCall">the next call timstamp</param>
		/// <returns>the string containing the next call try data</returns>
		protected string GetAwaitingNextCallTry(DateTime nextCall)
		{
			string returnString;
			if (NumberOfRetryCalls > 0)
			{
				returnString = string.Format(AWAITING_NEXT_TASK_WITH_LOCALITY, Locality.Name, nextCall.FormatTime_HMS());
			}
			else
			{
				returnString = string.Format(AWAITING_NEXT_TASK_WITH_LOCALITY, Locality.Name, nextCall.FormatTime_HMS());
			}

			return returnString;
		}

		/// <summary>
		/// Resets the retry calls
		/// </summary>
		protected override void ResetRetryCalls()
		{
			lock (this)
			{
				base.ResetRetryCalls();
				// DateTime.MinValue marks that no retry is scheduled.
				NextCallTry = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Gets name of this locality
		/// </summary>
		/// <returns>locality name</returns>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Gets oid of this locality
		/// </summary>
		/// <returns>oid</returns>
		protected override long GetOID()
		{
			var oid = (long)0;
			if (Locality != null)
			{
				oid = Locality.OID;
			}

			return oid;
		}

		/// <summary>
		/// Sets name of this locality
		/// </summary>
		/// <param name="name">name</param>
		protected override void SetName(string name)
		{
			if (Locality != null)
			{
				Locality.Name = name;
			}
		}

		/// <summary>
		/// Gets name of this locality
		/// </summary>
		/// <returns>locality name</returns>
		protected override string GetName()
		{
			// This fixed text is returned instead of null while no locality is attached. ToString
			// relies on it.
			var name = "Missing Locality Name";
			if (Locality != null)
			{
				name = Locality.Name;
			}

			return name;
		}

		/// <summary>
		/// Gets if locality polling is active
		/// </summary>
		/// <returns>true if active</returns>
		protected override bool GetPollingAktiv()
		{
			return Locality != null && Locality.PollingAktiv;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Initialize all object data
		/// </summary>
		private void Init_exe()
		{
			ExtraMessageKPunkts = new HashSet<long>();
			ExtraPollingKPunkts = new HashSet<long>();
			PollingTime = 0;
			CheckTime = 0;
		}

		#endregion
	}
}
