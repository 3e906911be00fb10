/*
 * Appends Exchange Web Services trace messages to a text file that the constructor opens once in
 * append mode. Each Trace call writes and flushes one line while holding a shared lock. The
 * finalizer takes the same lock to flush and close the stream.
 */
using System;
using System.IO;
using Microsoft.Exchange.WebServices.Data;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.CalendarIntegration
{
   internal class EWSTraceListener : ITraceListener
   {
      private readonly StreamWriter m_TraceStream;
      private readonly object m_LockObject = new object();

      public EWSTraceListener(string traceFilename)
      {
         try
         {
            m_TraceStream = File.AppendText(traceFilename);
         }
         catch(Exception ex)
         {
         }
      }

      ~EWSTraceListener()
      {
         try
         {
            lock(m_LockObject)
            {
               m_TraceStream.Flush();
               m_TraceStream.Close();
            }
         }
         catch(Exception ex)
         {
         }
      }

      public void Trace(string traceType, string traceMessage)
      {
         // If the file could not be opened, the stream stays null and every trace message is
         // dropped.
         if(m_TraceStream == null)
            return;

         lock(m_LockObject)
         {
            try
            {
               m_TraceStream.WriteLine(traceMessage);
               m_TraceStream.Flush();
            }
            catch(Exception ex)
            {
            }
         }
      }
   }
}
