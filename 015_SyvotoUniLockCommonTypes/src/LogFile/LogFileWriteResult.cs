/*
 * Reports a log write outcome: Success carries the written index, while each read of Failed builds
 * a new instance with index -1 and Result false.
 */
using System;

namespace Syvoto.UniLock.Common.Types.LogFile
{
	public class LogFileWriteResult
	{
		public static LogFileWriteResult Success(long index)
		{
			return new LogFileWriteResult(index, true);
		}

		public static LogFileWriteResult Failed
		{
			get { return new LogFileWriteResult(-1, false); }
		}

		private LogFileWriteResult(long index, bool result)
		{
			Index = index;
			Result = result;
		}

		public long Index { get; private set; }
		public bool Result { get; private set; }
	}
}
