using System.Diagnostics;

namespace Syvoto.SharedLibrary.Tracing
{
    public enum DefaultTraceID : ushort
    {
        UnknownTrace= 0,
        SMO     = 1,
        General = 2,
        SCM     = 3,
        ServerException = 4,
        Wmi     = 5
    };

    public static class TraceIDResolver
    {
        /// <summary>
        /// Exception type to Trace ID.  List with enabled Trace IDs will optically cause specific 
        /// exception traces to be logged. This tactical solution to prevent trace log flooding 
        /// with SMOException traces
        /// </summary>
        public static bool TryResolve( System.Exception ExceptionThrown, out DefaultTraceID TraceID)
        {
            // The out value is set before any return so callers always receive a defined ID.
            TraceID = DefaultTraceID.UnknownTrace;

            if( null == ExceptionThrown)
            {
                return false;
            }
            
            // Matching is on the lower-cased short type name, so any type whose name contains
            // "smoexception" maps to SMO regardless of namespace.
            string exceptionType = ExceptionThrown.GetType().Name.ToLower();
            
            if( exceptionType.Contains("smoexception"))
            {
                TraceID = DefaultTraceID.SMO;
            }
            else
            { // general purpose
                TraceID = DefaultTraceID.General;
            }

            // Every non-null exception resolves to SMO or General, so this returns true whenever
            // an exception is passed.
            return TraceID != DefaultTraceID.UnknownTrace;
        }
    }

    /// <summary>
    /// Trace switch
    /// </summary>
    public class TraceSwitch
    {
        /// <summary> True if the source is to be traced for the given ID when it was passed to the call</summary>
        public bool IsEnabled { get; set; }
        public string TraceName { get; private set; }

        /// <summary>
        /// Name becomes the TraceSource name prefix and the listener name, so it must stay stable
        /// after Init.
        /// </summary>
        public TraceSwitch( string Name, bool Enabled)
        {
            IsEnabled = Enabled;
            TraceName = Name;
        }
    }
}
