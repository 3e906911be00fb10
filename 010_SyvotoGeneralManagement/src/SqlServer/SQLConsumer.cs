/*
 * Base for classes that talk to SQL Server and need to report problems. It turns SqlClient error
 * collections, exceptions and server info messages into readable text. That text goes to
 * subscribers of the Error and Info events, to the process trace, and to the Windows event log
 * when SQLManagementSettings.LogErrors is on. Derived classes call the protected Report methods
 * from their own catch blocks or info-message handlers. Both ReportError overloads skip all
 * formatting when neither a subscriber nor event logging would receive the text.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Diagnostics;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using System.Text;
using System.ServiceProcess;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.General.Management.SqlServer
{
    public abstract class SQLConsumer
	{
        /// <summary>
        /// Receives the formatted error text built by the ReportError overloads; it is checked for
        /// subscribers before each raise.
        /// </summary>
        public event Action<string> Error = null;
        /// <summary>
        /// Receives the framed text built by ReportInfo, which does no work at all while nothing is
        /// subscribed.
        /// </summary>
        public event Action<string> Info = null;

        public bool Initialized { get; protected set; }

		protected virtual void TraceError(Exception GeneralError, string CustomMessage = "")
		{
			DefaultTraceID TraceID;

			// The boolean result is not used, so whatever value TryResolve leaves in TraceID
			// becomes the event ID either way.
			TraceIDResolver.TryResolve(GeneralError, out TraceID);

            // Traced at Critical level with the exception's formatted message plus the optional
            // custom text.
            SyvotoTrace.Tracer.TraceEvent(TraceEventType.Critical, (int)TraceID, GeneralError.FormatMessage(CustomMessage));
		}

        protected void ReportError(SqlErrorCollection ErrorCollection)
        {
            // Any failure while formatting, raising the event or writing the log is swallowed, so
            // a throwing handler or event log never reaches the caller.
            try
            {
                // The text is only built when someone can receive it: a subscriber to Error, or
                // event logging switched on.
                if (Error != null || SQLManagementSettings.LogErrors)
                {
                    int MessageCount = 1;
                    StringBuilder ErrorMsg = new StringBuilder();

                    foreach (SqlError error in ErrorCollection)
                    {
                        // Each error becomes a numbered block: for error 547 at severity 16 that
                        // is "1 <message>(547)", then "Severity 16..", then a blank line.
                        ErrorMsg.AppendFormat("{0} ", MessageCount++);
                        ErrorMsg.Append(error.Message);
                        ErrorMsg.AppendFormat("({0})", error.Number);
                        ErrorMsg.AppendLine();
                        ErrorMsg.AppendFormat("Severity {0}", error.Class);
                        ErrorMsg.AppendLine("..");
                        ErrorMsg.AppendLine();
                    }

                    string strErrorMessage = ErrorMsg.ToString();

                    // The trace gets the text whenever it was built, whichever of the two
                    // conditions let it through.
                    Trace.TraceError(strErrorMessage);

                    if (Error != null)
                        Error(strErrorMessage);

                    if (SQLManagementSettings.LogErrors)
                    {
                        EventLog.WriteEntry("UniLock", strErrorMessage, EventLogEntryType.Error);
                    }
                }
            }
            catch
            { }
        }

        protected void ReportError(Exception topException)
        {
            // Any failure in here is swallowed as well, including one thrown by an Error handler.
            try
            {
                if (Error != null || SQLManagementSettings.LogErrors)
                {
                    // The event log gets only the top exception's type, message and stack trace,
                    // never its inner exceptions.
                    if (SQLManagementSettings.LogErrors)
                    {
                        StringBuilder message = new StringBuilder();
                        message.AppendFormat("{0}\r\n", topException.GetType().Name);
                        message.AppendFormat("{0}\r\n", topException.Message);
                        message.AppendFormat("{0}\r\n", topException.StackTrace);
                        EventLog.WriteEntry("UniLock", message.ToString(), EventLogEntryType.Error);
                    }

                    // For SMO management exceptions the whole InnerException chain is listed, each
                    // entry being a running number, the type name, the message and a blank line.
                    // Any other exception passes only its own Message to the event.
                    if (topException is Microsoft.SqlServer.Management.Common.SqlServerManagementException)
                    {
                        Exception Ex = topException;
                        StringBuilder strErrorMessage = new StringBuilder();

                        int count = 1;

                        while (Ex != null)
                        {
                            strErrorMessage.AppendLine(string.Format("{0}", count++));
                            strErrorMessage.AppendLine(Ex.GetType().Name);
                            strErrorMessage.AppendLine(Ex.Message);
                            strErrorMessage.AppendLine();
                            Ex = Ex.InnerException;
                        }

                        string strErrorMsg = strErrorMessage.ToString();

                        if (Error != null)
                            Error(strErrorMsg);
                    }
                    else
                    {
                        if (Error != null)
                            Error(topException.Message);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Builds a report from a message sent by the SQL Server and raises the Info event with it.
        /// </summary>
        /// <param name="Message">The message received from the SQL Server</param>
        protected virtual void ReportInfo(SqlInfoMessageEventArgs Message)
        {
            if (Info != null)
            {
                StringBuilder InfoText = new StringBuilder();

                InfoText.AppendLine("SQL Server gave the following message:");
                InfoText.AppendLine("----------------------------------------------------------------");
                InfoText.AppendLine(Message.Message);
                InfoText.AppendLine("----------------------------------------------------------------");
                InfoText.AppendLine("Lines in errorlist:");
                InfoText.AppendLine("----------------------------------------------------------------");

                // One tab-separated line per SqlError carried with the message: line number, text,
                // procedure and error number.
                foreach (SqlError error in Message.Errors)
                {
                    InfoText.AppendLine(String.Format("Line: \t{0}\tMessage: {1}\tCall: {2}\tErrornumber: {3}", error.LineNumber, error.Message, error.Procedure, error.Number));
                }

                InfoText.AppendLine("END OF MESSAGE--------------------------------------------------");

                Info(InfoText.ToString());
            }
        }
	}

}
