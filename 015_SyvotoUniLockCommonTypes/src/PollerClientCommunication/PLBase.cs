/*
 * Abstract WCF data contract base for polled UniLock items, holding an OID, a name and a
 * PLOnlineStatus object that backs the online status, text color, Polled flag and last status
 * change. Every constructor and Init go through Init_exe, which creates PLOnlineStatus before
 * Clear touches it. Polling results, matching status updates, copies and Clear all end in
 * NotifyUpdated, which raises Updated with the item's OID and the item itself. The KnownType list
 * lets the serializer carry the listed derived types where PLBase is declared.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	[DataContract(Namespace = @"http://syvoto.dk/datacontracts/2010/02/03")]
	[KnownType(typeof(PLPollerObject))]
	[KnownType(typeof(PLControlPoint))]
	[KnownType(typeof(PLLocality))]
	[KnownType(typeof(PLLocalityCV72))]
	[KnownType(typeof(PLLocalityCV12))]
	[KnownType(typeof(PLLocalityHayesModem))]
	[KnownType(typeof(PLLocalityConnection))]
	[KnownType(typeof(PLLocalityConnectionHayesModem))]
	[KnownType(typeof(PLLocalityConnectionCV17))]
	public abstract class PLBase : SerializableObject, IPLPollerItem, IUniLockObject, IPLOnlineStatus, ICopyable<PLBase>
	{
		#region Constructor
		protected PLBase()
		{
			// Clear raises Updated here too, but no handler can be subscribed yet, so nothing
			// happens.
			Init_exe();
		}

		protected PLBase(Int64 oid, String name)
			: this()
		{
			OID = oid;
			Name = name;
		}

		protected PLBase(PLBase orig)
			: this()
		{
			if (orig != null)
			{
				// Takes a clone of orig's status rather than its reference; a null orig keeps the
				// defaults from Init_exe.
				PLOnlineStatus = (PLOnlineStatus)orig.PLOnlineStatus.Clone();
				Name = orig.Name;
				OID = orig.OID;
				OnlineStateColor = orig.OnlineStateColor;
				Polled = orig.Polled;
			}
		}

		protected override void Init()
		{
			Init_exe();
		}

		private void Init_exe()
		{
			// Must come before Clear, which calls PLOnlineStatus.Clear and sets Polled and the
			// color through PLOnlineStatus.
			PLOnlineStatus = new PLOnlineStatus();
			Clear();
		}
		#endregion

		#region Properties			
		[DataMember]
		public PLOnlineStatus PLOnlineStatus
		{
			get;
			private set;
		}

		#region Name
		[DataMember]
		public String Name
		{
			get;
			set;
		}
		#endregion Name

		#region OID, ParentOID
		[DataMember]
		public Int64 OID
		{
			get;
			protected set;
		}

		[DataMember]
		public Int64 ParentOID
		{
			get;
			protected set;
		}
		#endregion OID, ParentOID

		#region PollerItem_Properties
		public ULNodeStatus OnlineStatus
		{
			get
			{
				return PLOnlineStatus.Value;
			}
		}

		public Color OnlineStateColor 
		{ 
			// These properties store nothing themselves; they read and write the current
			// PLOnlineStatus object.
			get { return PLOnlineStatus.TextColor; } 
			private set { PLOnlineStatus.TextColor = value; } 
		}

		/// <summary>
		/// True when polled. Not the same as "OnlineStatus != online.
		/// </summary>
		public bool Polled 
		{ 
			get { return PLOnlineStatus.Polled; } 
			protected set { PLOnlineStatus.Polled = value; } 
		}

		public DateTime LastExplicitStatusChange 
		{
			get { return PLOnlineStatus.LastExplicitStatusChange; } 
		}

		/// <summary>
		/// Handlers receive the item's OID and the item; CopyEventsFrom and RemoveAllSubscribers
		/// assign the delegate directly.
		/// </summary>
		public virtual event Action<Int64, IPLPollerItem> Updated;
		#endregion PollerItem_Properties		
		#endregion Properties

		#region Methods
		public virtual void OnPollingResult(IPollerEventDataContainer pollerObjectEventData)
		{
			NotifyUpdated();
		}

		public void OnUpdateStatus(ObjectOnlineStatus onlineStatus)
		{
			// An update for another OID is ignored and raises no event, so only the matching item
			// reacts.
			if (OID == onlineStatus.ObjectOID)
			{
				PLOnlineStatus.OnUpdateStatus(onlineStatus);
				NotifyUpdated();
			}
		}

		public void UpdateOIDFromDb(dbBaseTypeDOM baseDbType)
		{
			OID = baseDbType.OID;
		}

		public void UpdatePolledStatusFromDB(PLPollerObject pollerObjectData)
		{
			PLOnlineStatus.UpdatePolledStatusFromDB(pollerObjectData);
			NotifyUpdated();
		}

		/// <summary>
		/// clear data
		/// </summary>
		public virtual void Clear()
		{
			Name = String.Empty;

			PLOnlineStatus.Clear();
			// Polled and the color are set after PLOnlineStatus.Clear, so false and black override
			// whatever that Clear leaves.
			Polled = false;
			OnlineStateColor = Color.Black;

			NotifyUpdated();
		}

		public override string ToString()
		{
			// ToLocalTime treats a DateTime of unspecified Kind as UTC.
			return string.Format("{0}/{1}: Status {2} - Tidspunkt {3}", OID, Name, PLOnlineStatus, LastExplicitStatusChange.ToLocalTime());
		}

		public string OnlineStatusToString()
		{
			return PLOnlineStatus.ToString();
		}

		public virtual void CopyFrom(PLBase source)
		{
			if (source != null)
			{
				OID = source.OID;
				Name = source.Name;				
				// Copies status values into the existing PLOnlineStatus; ParentOID is not copied.
				// A null source clears the item, which raises Updated before the call below raises
				// it again.
				PLOnlineStatus.CopyFrom(source.PLOnlineStatus);
			}
			else
			{
				Clear();				
			}
			
			NotifyUpdated();
		}

		public virtual void CopyEventsFrom(PLBase source)
		{
			if (source != null)
			{
				// Shares source's delegate, so this item then notifies the same handlers; a null
				// source keeps the current handlers.
				Updated = source.Updated;
			}
			NotifyUpdated();
		}

		public virtual void Fill(LDBaseType source)
		{
			// Unlike CopyFrom, Fill neither checks for null nor raises Updated.
			OID = source.OID;
			Name = source.Name;
		}

		/// <summary>
		/// Removed all subscribers to the Updated event
		/// </summary>
		public virtual void RemoveAllSubscribers()
		{
			Updated = null;
		}
		#endregion Methods
		
		#region Helper methods
		/// <summary>
		/// Format a millisecond value as a second value with 1 decimal. Eg FormatMsInSeconds(1235) = "1.2".
		/// </summary>
		/// <param name="value">value to handle</param>
		/// <returns>Value in seconds with one decimal</returns>
		protected String FormatMsInSeconds(UInt32 value)
		{
			// Decimal division keeps the exact value before one-place rounding, and the invariant
			// culture always gives a dot, e.g. 999 gives 0.999, shown as "1.0".
			return (Convert.ToDecimal(value) / 1000).ToString("0.0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Format a UInt/Byte/Int64 to have a specific value if 0
		/// </summary>
		/// <param name="number">number to format</param>
		/// <param name="defaultValue">default value if 0. Leave null to return empty string when 0</param>
		protected String FormatNumber(UInt32 number, Int32? defaultValue)
		{
			string stringValue;
			// Only 0 is replaced: (0, 5) gives "5", (0, null) gives "", and (7, 5) gives "7"; the
			// Byte and Int64 overloads follow the same rule.
			if (defaultValue != null)
			{
				stringValue = number == 0 ? defaultValue.Value.ToString() : number.ToString();
			}
			else
			{
				stringValue = number == 0 ? String.Empty : number.ToString();
			}
			return stringValue;
		}

		protected String FormatNumber(Byte number, Int32? defaultValue)
		{
			String stringValue;
			if (defaultValue != null)
			{
				stringValue = number == 0 ? defaultValue.Value.ToString() : number.ToString();
			}
			else
			{
				stringValue = number == 0 ? String.Empty : number.ToString();
			}
			return stringValue;
		}

		protected String FormatNumber(Int64 number, Int32? defaultValue)
		{
			String stringValue;
			if (defaultValue != null)
			{
				stringValue = number == 0 ? defaultValue.Value.ToString() : number.ToString();
			}
			else
			{
				stringValue = number == 0 ? String.Empty : number.ToString();
			}
			return stringValue;
		}

		/// <summary>
		/// Invokes the Updaed event
		/// </summary>
		protected void NotifyUpdated()
		{
			if (Updated != null)
			{
				// Handlers get the OID as it is at the moment of the change.
				Updated(OID, this);
			}
		}
		#endregion Helper methods
	}
}
