using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Interfaces;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	/// <summary>
	/// Data container to expose the statistics about the result of polling for a Unilock Module. (UNP/UNM)
	/// </summary>
	[DataContract(Namespace = @"http://syvoto.dk/datacontracts/2010/02/03")]
	public sealed class PLPollingStatistics : ICopyable<PLPollingStatistics>
	{
		/// <summary>
		/// The constructor calls Clear() before assigning OID, because Clear also resets OID to 0.
		/// </summary>
		public PLPollingStatistics(Int64 oid)
		{
			Clear();
			OID = oid;
		}

		/// <summary>
		/// OID
		/// </summary>
		[DataMember]
		public Int64 OID
		{
			get; set;
		}
		
		/// <summary>
		/// Number of online controllers
		/// </summary>
		[DataMember]
		public int Online
		{
			get; set;
		}

		/// <summary>
		/// Number of offline controllers
		/// </summary>
		[DataMember]
		public int Offline
		{
			get; set;
		}

		/// <summary>
		/// Number of controllers that has not yet been polled
		/// </summary>
		[DataMember]
		public int NotPolled
		{
			get; set;
		}

		/// <summary>
		/// Number of controllers in an unknown state
		/// </summary>
		[DataMember]
		public int Unknown
		{
			get; set;
		}

		/// <summary>
		/// Total of controllers
		/// </summary>
		[DataMember]
		public int Total
		{
			get; set;
		}

		public void Clear()
		{
			OID = 0;
			Online = 0;
			Offline = 0;
			NotPolled = 0;
			Unknown = 0;
			Total = 0;
		}

		/// <summary>
		/// This operator mutates and returns the left operand rather than building a new object.
		/// Its OID is never touched, so a += b sums the counters into a while keeping a's OID.
		/// </summary>
		public static PLPollingStatistics operator +(PLPollingStatistics existingStats, PLPollingStatistics otherStats)
		{
			existingStats.Online = existingStats.Online + otherStats.Online;
			existingStats.Offline = existingStats.Offline + otherStats.Offline;
			existingStats.Unknown = existingStats.Unknown + otherStats.Unknown;
			existingStats.NotPolled = existingStats.NotPolled + otherStats.NotPolled;
			existingStats.Total = existingStats.Total + otherStats.Total;
			return existingStats;
		}
		
		public void CopyFrom(PLPollingStatistics source)
		{
			// A null source resets every field, OID included, instead of throwing.
			if (source == null)
			{
				Clear();
				return;
			}
			
			OID = source.OID;			
			Online = source.Online;
			Offline = source.Offline;
			Unknown = source.Unknown;
			NotPolled = source.NotPolled;
			Total = source.Total;
		}
	}
}
