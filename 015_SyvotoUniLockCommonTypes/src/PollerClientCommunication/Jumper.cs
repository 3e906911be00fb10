/*
 * Carries one jumper's I/O port status as a data contract member, starting as Unknown until set.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public class Jumper
	{
		public Jumper()
		{
			Status = DataContracts.Enums.IOPortStatus.Unknown;
		}

		[DataMember]
		public DataContracts.Enums.IOPortStatus Status { get; set; }
	}
}
