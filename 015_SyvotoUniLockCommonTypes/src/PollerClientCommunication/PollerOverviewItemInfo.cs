/*
 * Holds a table id and a name for one Poller Client overview item. A TableID of UInt32.MaxValue
 * marks an unset item that prints as empty, and a TableID of 0 makes Name return a fixed text. A
 * TableID change through the setter resets Name to "-" and raises DataDirty with the new id.
 * Neither happens while deserialization is in progress, a flag set by the constructor argument or
 * by the serializer callbacks.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Interfaces;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	[KnownType(typeof(PollerOverviewItemInfo))]
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class PollerOverviewItemInfo : ICopyable<PollerOverviewItemInfo>
	{
		public event Action<Int64> DataDirty;
		
		#region variables
		private Boolean m_DeserializingInProgress;
		protected UInt32 m_TableID = UInt32.MaxValue;
		private string m_Name = String.Empty;
		#endregion


		#region constructor, destructor

		public PollerOverviewItemInfo(Boolean DeserializingInProgress = false)
		{
			m_DeserializingInProgress = DeserializingInProgress;
		}

		[OnDeserializing]
		private void OnDeserializing(StreamingContext Content)
		{
			// The serializer assigns Name and then TableID through their setters; without this
			// flag the TableID setter would overwrite the serialized Name with "-" and raise
			// DataDirty.
			m_DeserializingInProgress = true;
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext Content)
		{
			m_DeserializingInProgress = false;
		}
		#endregion

		#region properties

		/// Identifikationsnummeret i AccessPoint (PC)
		[DataMember]
		public virtual UInt32 TableID
		{
			get 
			{
				return m_TableID; 
			}
			set 
			{
				if (value != m_TableID)
				{
					m_TableID = value;
					RaiseDataDirty(value);
				}
			}
		}

		[DataMember]
		public String Name
		{
			get
			{
				// When user selects None, return the text for "none".
				if (m_TableID == 0)
				{
					return "Ingen";
				}
				return m_Name; 
			}
			set 
			{
				m_Name = value;
			}
		}
		#endregion

		#region methods


		public override String ToString()
		{
			if (TableID != UInt32.MaxValue)
			{
				return String.Format("{0} ({1})", TableID, Name);
			}
			return String.Empty;
		}


		/// <summary>
		/// Hardcoded conversion from Unilock object to String.
		/// The object is a specific item in the Poller Client overview
		/// </summary>
		/// <param name="sc"></param>
		/// <returns></returns>
		public static implicit operator String(PollerOverviewItemInfo sc)
		{
			return sc.ToString();
		}


		/// <summary>
		/// Copy
		/// </summary>
		/// <param name="source"></param>
		public virtual void CopyFrom(PollerOverviewItemInfo source)
		{
			// Writes fields directly, so DataDirty is not raised and Name is not reset. Name is
			// read through its getter, so a source with TableID 0 stores the fixed text. A null
			// source throws NullReferenceException.
			m_TableID = source.TableID;
			m_Name = source.Name;
		}

		protected void RaiseDataDirty(Int64 oid)
		{
			if (!m_DeserializingInProgress)
			{
				Name = "-";
				if (DataDirty != null)
				{
					DataDirty(oid);
				}
			}
		}
		#endregion
	}
}
