/*
 * Overview item for a special day. ToString shows the table id in hex, after moving 8 to 13 up by
 * two, followed by Name; an unset id prints as empty.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	[KnownType(typeof(PollerOverviewItemInfo))]
	[KnownType(typeof(SpecialDayInfo))]
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class SpecialDayInfo : PollerOverviewItemInfo, ICloneable
	{
		#region constructor, destructor

		public SpecialDayInfo(Boolean DeserializingInProgress = false)
			: base(DeserializingInProgress)
		{
		}


		public SpecialDayInfo(SpecialDayInfo specialDayInfo)
			: base(false)
		{
			CopyFrom(specialDayInfo);
		}
		#endregion

		#region variables

		[DataMember]
		public override UInt32 TableID
		{
			get
			{
				return m_TableID;
			}
			set
			{
				// Same change check as the base setter: an equal value leaves Name and DataDirty
				// untouched.
				if (value != m_TableID)
				{
					m_TableID = value;
					RaiseDataDirty(value);
				}
			}
		}

		#endregion

		#region methods


		public override String ToString()
		{
			if (TableID != UInt32.MaxValue)
			{
				return String.Format("{0} ({1})", GetSpecialDayHexValue(TableID), Name);
			}
			return String.Empty;
		}


		/// <summary>
		/// convert PC internal index value to access point hex value
		/// </summary>
		/// <param name="PCValue">Int32 index in PC</param>
		/// <returns>Hex String in Access Point</returns>
		private String GetSpecialDayHexValue(UInt32 PCValue)
		{
			UInt32 sd;
			// Ids 8 to 13 become 10 to 15 before formatting, so 8 gives "A" and 13 gives "F",
			// while 5 stays "5". "X1" sets only a minimum of one digit, so 16 gives "10".
			if (PCValue >= 8 && PCValue <= 13)
			{
				sd = PCValue + 2;
			}
			else
			{
				sd = PCValue;
			}

			return sd.ToString("X1");
		}

		public object Clone()
		{
			return new SpecialDayInfo(this);
		}
		#endregion
	}
}
