/*
 * Pairs a log result type with its argument list, collected through params.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
	public class LogFileResult
	{
		#region constructor, destructor

		public LogFileResult(LogFileItemResult type, params object[] args)
		{
			Type = type;
			// Passing an explicit null array yields an empty one, so Args is never null.
			Args = args ?? new object[0];
		}
		#endregion

		#region properties

		[DataMember]
		public LogFileItemResult Type
		{
			get; private set;
		}

		[DataMember]
		public Object[] Args
		{
			get; private set;
		}
		#endregion
	}
}
