/*
 * Appends each trace message from the Exchange Web Services API as one line to a text file. Every
 * write is flushed under a lock, and the finalizer flushes and closes the file.
 */
using System.IO;
using Microsoft.Exchange.WebServices.Data;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
	internal class EWSTraceListener : ITraceListener
	{
		private readonly StreamWriter m_TraceStream;
		private readonly object m_LockObject = new object();

		public EWSTraceListener(string traceFilename)
		{
			try
			{
				// If the file cannot be opened, the error is swallowed and the field stays null,
				// so Trace returns without writing anything.
				m_TraceStream = File.AppendText(traceFilename);
			}
			catch
			{
			}
		}

		~EWSTraceListener()
		{
			try
			{
				lock (m_LockObject)
				{
					m_TraceStream.Flush();
					m_TraceStream.Close();
				}
			}
			catch
			{
			}
		}

		public void Trace(string traceType, string traceMessage)
		{
			if (m_TraceStream == null)
				return;

			lock (m_LockObject)
			{
				try
				{
					m_TraceStream.WriteLine(traceMessage);
					m_TraceStream.Flush();
				}
				catch
				{
				}
			}
		}
	}
}
