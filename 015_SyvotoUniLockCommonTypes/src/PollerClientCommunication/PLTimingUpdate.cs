
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
	using Syvoto.SharedLibrary.Interfaces;

	//*** Polling Timing Update ******************************************************************
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public class PLTimingUpdate : ICopyable<PLTimingUpdate>
	{
		// Attributes ------------------------------------------------------------------------------
		[DataMember] private uint m_PollingTime = 0;
		/// <summary>
		/// Both times are held in milliseconds and are exposed only as formatted seconds strings.
		/// </summary>
		[DataMember] private uint m_CheckTime   = 0;

		// Constructors ----------------------------------------------------------------------------
		/// <summary>
		/// Create from another polling timing update.
		/// </summary>
		/// <param name="timeUpdate">Polling timimng update.</param>
		public PLTimingUpdate(PLTimingUpdate timeUpdate)
		{
			this.m_PollingTime         = timeUpdate.m_PollingTime;
			this.m_CheckTime           = timeUpdate.m_CheckTime;
			this.LocalityOID           = timeUpdate.LocalityOID;
			this.LocalityConnectionOID = timeUpdate.LocalityConnectionOID;
		}

		/// <summary>
		/// Create from poller event.
		/// </summary>
		/// <param name="timeUpdate">Polling timimng event.</param>
		public PLTimingUpdate(PollingTimeStatus timeUpdate)
		{
			// The status OID becomes the locality and its ParentOID the locality connection.
			this.m_PollingTime         = timeUpdate.PollTimeMS;
			this.m_CheckTime           = timeUpdate.ChecktimeMS;
			this.LocalityOID           = timeUpdate.OID;
			this.LocalityConnectionOID = timeUpdate.ParentOID;
		}

		/// <summary>
		/// Create empty object.
		/// </summary>
		public PLTimingUpdate()
		{
			this.Clear();
		}
		[DataMember]
		public long LocalityOID{ get; private set;}
		// Get polling timed formated into a string.
		public string PollingTime
		{
			get
			{
				return this.GetTimeFormatString(this.m_PollingTime);
			}
		}

		// Get check time formated into a string.
		public string CheckTime
		{
			get
			{
				return this.GetTimeFormatString(this.m_CheckTime);
			}
		}

		/// Get or set polling timing update locality connection OID.
		[DataMember]
		public long LocalityConnectionOID {get; set;}

		/// <summary>
		/// Allows a PollingTimeStatus wherever a PLTimingUpdate is expected; every conversion
		/// builds a new object.
		/// </summary>
		public static implicit operator PLTimingUpdate(PollingTimeStatus timeStatus)
		{
			return new PLTimingUpdate(timeStatus);
		}
		
		// Methods ---------------------------------------------------------------------------------
		private string GetTimeFormatString(uint milliSeconds)
		{
			double millisec = Convert.ToDouble(milliSeconds);
			// The invariant culture gives every client a dot as decimal separator, with one
			// decimal place: 1500 ms gives "1.5" and 0 ms gives "0.0".
			return String.Format(NumberFormatInfo.InvariantInfo, "{0:0.0}", millisec / 1000);
		}

		/// <summary>
		/// Copu polling timing update from another polling timing update.
		/// </summary>
		/// <param name="source">Polling timing update.</param>
		public virtual void CopyFrom(PLTimingUpdate source)
		{
			// A null source resets this update instead of throwing.
			if (source != null)
			{
				this.m_PollingTime = source.m_PollingTime;
				this.m_CheckTime   = source.m_CheckTime;
				this.LocalityOID   = source.LocalityOID;
				this.LocalityConnectionOID = source.LocalityConnectionOID;
			}
			else
			{
				this.Clear();
			}
		}

		/// <summary>
		/// Clear polling timing update.
		/// </summary>
		public void Clear()
		{
			this.m_PollingTime = 0;
			this.m_CheckTime   = 0;
			this.LocalityOID   = 0;
		}
	}
}
