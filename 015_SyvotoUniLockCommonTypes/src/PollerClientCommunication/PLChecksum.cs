/*
 * Compares a checksum reported by a control point with the one held on the PC. Status is
 * recomputed from the two serialized numbers on every read. ToString renders the control point
 * value as four hex digits followed by a verdict.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    #region KnownTypes
	[KnownType(typeof(PLChecksum))]
	#endregion
	
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]

	public class PLChecksum
	{
		public PLChecksum(Int32 checkSumCP, Int32 checkSumPC)
		{
			ChecksumControlPoint = checkSumCP;
			ChecksumPC = checkSumPC;
		}

		#region Properties
		[DataMember]
		public Int32 ChecksumPC { get; set; }
		[DataMember]
		public Int32 ChecksumControlPoint { get; set; }
		public ChecksumStatus Status
		{
			get
			{
				ChecksumStatus status = ChecksumStatus.OK;
				// A negative value on either side means Unknown. Otherwise both values must fit
				// 0..65535, because Convert.ToUInt16 throws OverflowException above that.
				if (ChecksumPC < 0 || ChecksumControlPoint < 0) 
					status = ChecksumStatus.Unknown;
				else
				{
					UInt16 cpc = Convert.ToUInt16(ChecksumPC);
					UInt16 ccp = Convert.ToUInt16(ChecksumControlPoint);
					// Equal values stay OK. A control point value of 0xFFFF gives Unavailable, so
					// CP 0xFFFF against PC 0x1234 is Unavailable, while CP 0x0001 against PC
					// 0x1234 is Fault.
					if (cpc != ccp) status = ccp == 0xFFFF ? ChecksumStatus.Unavailable : ChecksumStatus.Fault;
				}
				return status;
			}
		}	
		#endregion
		#region Methods

		public override String ToString()
		{
			// Unknown prints nothing. Otherwise CP 0x12AB matching the PC gives "12AB (OK)", and a
			// mismatch gives "12AB (pc = 34CD)".
			if (Status == ChecksumStatus.Unknown) return String.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0:X4} ", ChecksumControlPoint);
			UInt16 cpc = Convert.ToUInt16(ChecksumPC);
			String s = String.Empty;
			switch (Status)
			{
				case ChecksumStatus.OK:
					s = "(OK)"; break;
				case ChecksumStatus.Unavailable:
				case ChecksumStatus.Fault:
					s = String.Format("(pc = {0:X4})", cpc); break;
			}
			sb.Append(s);
			return sb.ToString();
		}
		#endregion
	}
}
