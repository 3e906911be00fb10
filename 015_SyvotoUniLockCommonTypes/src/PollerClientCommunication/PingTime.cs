/*
 * Holds one 64-bit ping time as a serializable data contract, with -1 meaning "no value". The
 * parameterless constructor starts in that reset state, and copying, cloning and formatting all
 * work from Value alone.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Interfaces;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	[DataContract(Namespace = "http://contracts.example/datacontracts/2010/02/03")]
	public class PingTime : IPingTime, ICopyable<PingTime>
	{
		#region Fields
		/// <summary>
		/// IsReset compares against this, so a stored -1 reads as reset.
		/// </summary>
		private const Int64 RESET_VALUE = -1;
		#endregion // Fields

		#region Ctors
		public PingTime(Int64 value)
		{
			Value = value;
		}
		public PingTime()
		{
			Reset();
		}
		#endregion // Ctors

		#region Properties
		[DataMember]
		public Int64 Value { get; set; }
		public Boolean IsReset
		{
			get
			{
				return (Value == RESET_VALUE);
			}
		}
		#endregion // Properties

		#region Methods
		public void Reset()
		{
			Value = RESET_VALUE;
		}
		public void CopyFrom(IPingTime source)
		{
			// The cast throws if source is another IPingTime implementation.
			CopyFrom((PingTime)source);
		}
		public void CopyFrom(PingTime source)
		{
			Value = source.Value;
		}
		public PingTime Clone()
		{
			return new PingTime(Value);
		}
		public override String ToString()
		{
			return FormatUtils.FormatPingTime(Value);
		}
		#endregion // Methods
	}
}
