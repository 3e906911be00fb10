using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	using System;
	using Sys = System.Runtime.Serialization;
	using Syvoto.SharedLibrary.Interfaces;

	/// <summary>
	/// Polling event.
	/// </summary>
	[Sys.DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public sealed class PLPollingEvent : IPLPollingStatus, ICopyable<PLPollingEvent>, IObjectAndParent
	{
		/// <summary>
		/// Create polling event information.
		/// </summary>
		public PLPollingEvent()
		{
			this.Init();
		}

		/// <summary>
		/// Create polling event information based on database polling event.
		/// </summary>
		/// <param name="pollerEvent">Polling event.</param>
		/// <param name="controlPoint">Content control point.</param>
		/// <param name="eventDescription">Eventdescription.</param>
		public PLPollingEvent(PollingEvent pollerEvent, string controlPoint, string eventDescription) : this()
		{
			// PollingStatus.OID must be set before SetOID, which reads the object type from it.
			this.PollingStatus.OID = pollerEvent.ObjectOID;
			this.SetOID(pollerEvent);
			// EventID is cast straight to PollerEventNumber, so a number not in the enum sets
			// neither Polling nor Checking.
			PollerEventNumber pollerEventNr = (PollerEventNumber) pollerEvent.EventID;
			this.PollingStatus.PollingAction = eventDescription;
			this.PollingStatus.Polling       = pollerEventNr == PollerEventNumber.PollControlUnit;
			// Polling and Checking never both hold, because they test different event numbers.
			this.PollingStatus.Checking      = pollerEventNr == PollerEventNumber.CheckControlUnit || pollerEventNr == PollerEventNumber.CheckLocality;
			// Set control point information
			if (this.PollingStatus.Checking)
			{
				// controlPoint goes only into the field that matches the event kind. For other
				// events both fields keep the values from Init.
				this.PollingStatus.LastChecked = controlPoint;
			}
			if(this.PollingStatus.Polling)
			{
				this.PollingStatus.LastPolled = controlPoint;
			}
			this.PollingStatus.LastPolledIsOffLine = pollerEvent.IsOffline;
			// Set state of polling event
			this.Type = StatusUpdateType.Event;
		}

		/// <summary>
		/// Create polling event from log event.
		/// </summary>
		/// <param name="logEventString">Log event.</param>
		public PLPollingEvent(LogEventString logEventString) : this()
		{
			// Type stays Undefined, as set by Clear through Init.
			this.PollingStatus.OID           = logEventString.ObjectOID;
			this.SetOID(logEventString);
			this.PollingStatus.PollingAction = logEventString.EventString;
		}

		/// <summary>
		/// Create polling event from polling online status.
		/// </summary>
		/// <param name="onlineStatus">Online status.</param>
		public PLPollingEvent(ObjectOnlineStatus onlineStatus) : this()
		{
			this.PollingStatus.OID = onlineStatus.ObjectOID;
			this.SetOID(onlineStatus);
			this.OnlineStatus = onlineStatus;
			this.Type         = StatusUpdateType.State;
		}

		/// <summary>
		/// Create polling event from another polling event.
		/// </summary>
		/// <param name="pollingEvent">Polling event.</param>
		public PLPollingEvent(PLPollingEvent pollingEvent) : this()
		{
			// Unlike CopyFrom, this dereferences pollingEvent, so it must not be null.
			this.PollingStatus.CopyFrom(pollingEvent.PollingStatus);
			this.SetOID(pollingEvent);
			this.OnlineStatus       = pollingEvent.OnlineStatus;
			this.Type               = pollingEvent.Type;
			this.ObjectUpdated      = pollingEvent.ObjectUpdated;

		}

		/// <summary>
		/// Get polling status.
		/// </summary>
		[Sys.DataMember]
		public PLPollingStatus PollingStatus { get; private set;}

		/// <summary>
		/// Get control point object OID.
		/// </summary>
		[Sys.DataMember]
		public long OIDControlPoint { get; private set;}

		/// <summary>
		/// Get or set locality object OID.
		/// </summary>
		[Sys.DataMember]
		public long OIDLocality { get; set;}

		/// <summary>
		/// Get or set locality connection object OID.
		/// </summary>
		[Sys.DataMember]
		public long OIDLocalityConnection {get; set;}

		/// <summary>
		/// Get, which kind of objecet, that has been updated.
		/// </summary>
		[Sys.DataMember]
		public UniLockObjectType ObjectUpdated { get; private set;}

		/// <summary>
		/// Status update type.
		/// </summary>
		public enum StatusUpdateType {Event, State, Undefined}

		/// <summary>
		/// Get type of status update.
		/// </summary>
		[Sys.DataMember]
		public StatusUpdateType Type { get; private set;}


		/// <summary>
		/// Get objec online status.
		/// </summary>
		[Sys.DataMember]
		public ObjectOnlineStatus OnlineStatus { get; private set;}

		/// <summary>
		/// The hierarchy runs control unit, then locality, then locality connection. Which field
		/// counts as the object depends on the type encoded in PollingStatus.OID.
		/// </summary>
		public long ObjectOID
		{
			get
			{
				return this.GetObjectOID();
			}
		}

		public long ParentOID
		{
			get
			{
				return this.GetParentOID();
			}
		}

		public long GrandParentOID
		{
			get
			{
				return this.GetGrandParentOID();
			}
		}

		/// <summary>
		/// Clear polling event information.
		/// </summary>
		public void Clear()
		{
			this.PollingStatus.Clear();
			this.OIDControlPoint = 0;
			this.OIDLocality = 0;
			this.Type = StatusUpdateType.Undefined;
		}

		/// <summary>
		/// Copy polling form another poling event.
		/// </summary>
		/// <param name="source">Pooling event.</param>
		public void CopyFrom(PLPollingEvent source)
		{
			if (source != null)
			{
				this.PollingStatus.CopyFrom(source.PollingStatus);
				this.OIDControlPoint        = source.OIDControlPoint;
				this.OIDLocality            = source.OIDLocality;
				this.OIDLocalityConnection  = source.OIDLocalityConnection;
				this.ObjectUpdated          = source.ObjectUpdated;
				this.Type                   = source.Type;
				this.OnlineStatus           = source.OnlineStatus;
			}
			else
			{
				this.Clear();
			}            
		}

		/// <summary>
		/// The object type comes from PollingStatus.OID. For a control unit, the parent and
		/// grandparent give the locality and the connection. For a locality, the parent gives the
		/// connection.
		/// </summary>
		private void SetOID(IObjectAndParent objectAndParent)
		{
			UniLockObjectType objType = UniLockOID.GetTypeFromOID(this.PollingStatus.OID);
			if (objType == UniLockObjectType.KPunkt)
			{
				this.SetOIDControlUnit(objectAndParent);
			}
			else if (objType == UniLockObjectType.Lokalitet)
			{
				this.SetOIDLocality(objectAndParent);
			}
			else if (objType == UniLockObjectType.LokalitetsForbindelse)
			{
				this.SetOIDLocalityConnection();
			}
			// Any OID other than OIDControlPoint is reported as Lokalitet. This includes a
			// locality connection or an unknown type.
			this.ObjectUpdated = this.PollingStatus.OID == this.OIDControlPoint ? UniLockObjectType.KPunkt
				: UniLockObjectType.Lokalitet;
		}

		private void SetOIDLocalityConnection()
		{
			this.OIDLocalityConnection = this.PollingStatus.OID;
		}

		private void SetOIDLocality(IObjectAndParent objectAndParent)
		{
			this.OIDLocality = this.PollingStatus.OID;
            // A null objectAndParent leaves the connection OID unchanged.
            if (objectAndParent != null)
            {
                this.OIDLocalityConnection = objectAndParent.ParentOID;
            }
		}

		private void SetOIDControlUnit(IObjectAndParent objectAndParent)
		{
			this.OIDControlPoint = this.PollingStatus.OID;
			if (objectAndParent != null)
			{
				this.OIDLocality = objectAndParent.ParentOID;
				this.OIDLocalityConnection = objectAndParent.GrandParentOID;
			}
		}

		private void Init()
		{
			// PollingStatus must exist before Clear, which calls PollingStatus.Clear.
			this.PollingStatus = new PLPollingStatus();
			this.Clear();
		}

		private long GetObjectOID()
		{
			UniLockObjectType objType = UniLockOID.GetTypeFromOID(this.PollingStatus.OID);
			switch (objType)
			{
				case (UniLockObjectType.KPunkt):
					return this.OIDControlPoint;
				case (UniLockObjectType.Lokalitet):
					return this.OIDLocality;
				case (UniLockObjectType.LokalitetsForbindelse):
					return this.OIDLocalityConnection;
			}
			// Object types other than the three handled return 0.
			return 0;
		}

		private long GetParentOID()
		{
			UniLockObjectType objType = UniLockOID.GetTypeFromOID(this.PollingStatus.OID);
			switch (objType)
			{
				case (UniLockObjectType.KPunkt):
					return this.OIDLocality;
				case (UniLockObjectType.Lokalitet):
					return this.OIDLocalityConnection;
				default:
					return 0;
			}
		}

		private long GetGrandParentOID()
		{
			UniLockObjectType objType = UniLockOID.GetTypeFromOID(this.PollingStatus.OID);

			// Only a control unit has a grandparent, which is its locality connection.
			return objType == UniLockObjectType.KPunkt ? this.OIDLocalityConnection : 0;
		}

	}
}
