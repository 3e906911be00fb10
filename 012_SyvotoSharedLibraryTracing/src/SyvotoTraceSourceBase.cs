/*
 * Provides the interface the rest of the library calls and a base class that wraps one
 * System.Diagnostics.TraceSource with a single named listener supplied by the subclass. The
 * level-named methods first drop messages below the current level, then write, flush and call the
 * subclass's PostTraceExecuteAction hook. Verbose events temporarily add the call stack to the
 * listener's output options. Subclasses must call InitBase and then add a listener named after the
 * switch before SetTraceOptions has any effect. Methods marked Synchronized hold a lock on the
 * instance while they run.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Syvoto.SharedLibrary.Tracing
{
    /// <summary>
    /// Members every trace source exposes; SyvotoTrace.Tracer hands out this type.
    /// </summary>
    public interface ISyvotoTraceSource
    {
        bool Init(TraceSwitch traceSwitchInfo, string appName, string tracePathTag, SourceLevels sourceLevel = SourceLevels.All);

        bool Initialized { get; }

        SourceLevels SourceLevel { get; set; }

        string InitializedStatus { get; }

        bool On { get; }

        bool StackTraceOn { get; set; }

        string TraceFilePath { get; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceEvent(TraceEventType eventType, int id, string message);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceEvent(TraceEventType eventType, int id, string format, params object[] args);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceData(TraceEventType eventType, int id, object data);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceVerbose(string format, params object[] args);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceVerboseWithMethodInfo(string message);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceInformation(string message, params object[] args);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceInformationWithMethodInfo(string message = "");

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceWarning(string format, params object[] args);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceWarningWithMethodInfo(string message);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceError(string format, params object[] args);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceErrorWithMethodInfo(string message = "");

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceCritical(string format, params object[] args);

        [MethodImpl(MethodImplOptions.Synchronized)]
        void TraceCriticalWithMethodInfo(string message);
    }

    public abstract class SyvotoTraceSourceBase : ISyvotoTraceSource
    {
        #region Fields
        protected TraceSwitch           m_Switch;
        /// <summary>
        /// Created by InitBase and null until then, which is what Initialized tests.
        /// </summary>
        protected TraceSource           m_TraceSource;
        private string                  m_InitializedStatus;
        /// <summary>
        /// Used for log file names; the hyphens keep colons, which Windows file names do not allow,
        /// out of the time part.
        /// </summary>
        private const string            DateTimeFormatYmdHms = "yyyy-MM-dd__HH-mm-ss";
        /// <summary>
        /// Whether the listener adds the call stack to every entry; the TraceEvent and TraceData
        /// methods switch it on temporarily for Verbose events.
        /// </summary>
        private bool                    m_StackTraceOn;

        #endregion

        #region Init/Constructor

        public abstract bool Init(TraceSwitch traceSwitchInfo, string appName, string tracePathTag, SourceLevels sourceLevel = SourceLevels.All);

        /// <summary>
        /// Starts with no status message and no call stack in the output; the subclass Init sets up
        /// the source.
        /// </summary>
        protected SyvotoTraceSourceBase()
        {
            InitializedStatus = null;
            m_StackTraceOn = false;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True once InitBase has created the TraceSource; it does not show whether a listener was
        /// added.
        /// </summary>
        public bool Initialized
        {
            get { return m_TraceSource != null; }
        }

        /// <summary>
        /// Reads and writes the TraceSource's own switch level, so it needs InitBase to have run.
        /// </summary>
        public SourceLevels SourceLevel
        {
            get
            {
                return m_TraceSource.Switch.Level;
            }

            set
            {
                m_TraceSource.Switch.Level = value;
            }
        }

        /// <summary>
        /// Holds the message of the exception that made a subclass Init fail; null otherwise.
        /// </summary>
        public string InitializedStatus
        {
            get { return m_InitializedStatus; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            protected set { m_InitializedStatus = value; }
        }

        /// <summary>
        /// Backed by the library's own TraceSwitch flag; when false the trace methods skip writing
        /// but still flush.
        /// </summary>
        public bool On
        {
            get { return m_Switch.IsEnabled; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { m_Switch.IsEnabled = value; }
        }

        public bool StackTraceOn
        {
            get { return m_StackTraceOn; }

            // Stores the value, then reapplies the listener options, so setting false removes
            // Callstack at once.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { SetTraceOptions(m_StackTraceOn = value); }
        }

        /// <summary>
        /// Null in the base class; the file source overrides it with its file path.
        /// </summary>
        public virtual string TraceFilePath { get; private set; }
        #endregion

        #region Method Info
        /// <summary>
        /// Frame 0 is this method, frame 1 the ...WithMethodInfo method and frame 2 its caller. A
        /// call from Foo.Bar to TraceErrorWithMethodInfo("x") therefore reaches TraceError as
        /// "Foo::Bar - x".
        /// </summary>
        private static string GetMethodInfo()
        {
            MethodBase mi = new System.Diagnostics.StackTrace().GetFrame(2).GetMethod();

            return GetNiceName(mi.DeclaringType) + "::" + mi.Name;

        }
        /// <summary>
        /// Strips the arity suffix after the backtick and appends the type arguments recursively,
        /// so Dictionary`2 over String and List`1 of Int32 becomes "Dictionary&lt;String,
        /// List&lt;Int32&gt;&gt;"; non-generic types return their plain name.
        /// </summary>
        private static string GetNiceName(Type t)
        {
            if (t.IsGenericType)
            {
                int tick = t.Name.LastIndexOf("`", StringComparison.InvariantCulture);
                return (tick < 0 ? t.Name : t.Name.Substring(0, tick)) + "<" + string.Join(", ", t.GetGenericArguments()
                    .Select(GetNiceName)) + ">";
            }

            return t.Name;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Saves the stack-trace setting and turns it on for Verbose so the entry carries the call
        /// stack. It then writes, flushes and restores the saved setting, which also resets the
        /// listener options.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void TraceEvent(TraceEventType eventType, int id, string message)
        {
            bool stackTraceOn = StackTraceOn;

            if (eventType == TraceEventType.Verbose) { StackTraceOn = true; }

            // TraceSource automatically filters based on switch settings
            if (Initialized && On) m_TraceSource.TraceEvent(eventType, id, message);

            // Flush runs whether or not anything was written.
            m_TraceSource.Flush();

            StackTraceOn = stackTraceOn;
        }

        /// <summary>
        /// Same save, enable-for-Verbose, write, flush and restore sequence as the message
        /// overload, with format and arguments passed through to TraceSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void TraceEvent(TraceEventType eventType, int id, string format, params object[] args)
        {
            bool stackTraceOn = StackTraceOn;

            if (eventType == TraceEventType.Verbose) { StackTraceOn = true; }

            // TraceSource automatically filters based on Switch setting
            if (Initialized && On) m_TraceSource.TraceEvent(eventType, id, format, args);

            m_TraceSource.Flush();

            StackTraceOn = stackTraceOn;
        }

        /// <summary>
        /// Same sequence again for a data object instead of a message.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void TraceData(TraceEventType eventType, int id, object data)
        {
            bool stackTraceOn = StackTraceOn;

            if (eventType == TraceEventType.Verbose) { StackTraceOn = true; }

            // TraceSource automatically filters based on Switch setting
            if (Initialized && On) m_TraceSource.TraceData(eventType, id, data);

            m_TraceSource.Flush();

            StackTraceOn = stackTraceOn;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void TraceVerbose(string format, params object[] args)
        {
            // SourceLevels.All has underlying value -1, so a plain less-than test would reject
            // every message and it is excluded first. Otherwise the test relies on each level's
            // value covering those below it: at Warning (7), Verbose (31) and Information (15)
            // calls return here while Warning, Error (3) and Critical (1) calls continue.
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Verbose) return;
            TraceEvent(TraceEventType.Verbose, 0, format, args);
            // Runs after the write; for the file source it may delete the file once it exceeds the
            // size cap.
            PostTraceExecuteAction();
        }
        /// <summary>
        /// Special method to trace in fully optimized code where stack info is not available
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void TraceVerboseWithMethodInfo(string message)
        {
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Verbose) return;
            // The text is passed as the argument to "{0}" so braces in the message are not read as
            // format items.
            TraceVerbose("{0}", GetMethodInfo() + " - " + message);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void TraceInformation(string format, params object[] args)
        {
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Information) return;
            // Unlike the other level methods this calls TraceSource.TraceInformation directly, so
            // the call stack is never toggled here.
            if (Initialized && On) m_TraceSource.TraceInformation(format, args);
            m_TraceSource.Flush();
            PostTraceExecuteAction();
        }
        /// <summary>
        /// Special method to trace in fully optimized code where stack info is not available
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void TraceInformationWithMethodInfo(string message)
        {
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Information) return;
            TraceInformation("{0}", GetMethodInfo() + " - " + message);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void TraceWarning(string format, params object[] args)
        {
            // At Information or Verbose this continues; it returns only for Off, Critical and
            // Error.
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Warning) return;
            TraceEvent(TraceEventType.Warning, 0, format, args);
            PostTraceExecuteAction();
        }
        /// <summary>
        /// Special method to trace in fully optimized code where stack info is not available
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void TraceWarningWithMethodInfo(string message)
        {
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Warning) return;
            TraceWarning("{0}", GetMethodInfo() + " - " + message);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void TraceError(string format, params object[] args)
        {
            // Error (3) filters out only Off and Critical.
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Error) return;
            TraceEvent(TraceEventType.Error, 0, format, args);
            PostTraceExecuteAction();
        }
        /// <summary>
        /// Special method to trace in fully optimized code where stack info is not available
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void TraceErrorWithMethodInfo(string message)
        {
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Error) return;
            TraceError("{0}", GetMethodInfo() + " - " + message);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void TraceCritical(string message, params object[] args)
        {
            // Critical (1) is the lowest level above Off, so this returns early only when the
            // level is Off.
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Critical) return;
            TraceEvent(TraceEventType.Critical, 0, message, args);
            PostTraceExecuteAction();
        }
        /// <summary>
        /// Special method to trace in fully optimized code where stack info is not available
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void TraceCriticalWithMethodInfo(string message)
        {
            if (SourceLevel != SourceLevels.All && SourceLevel < SourceLevels.Critical) return;
            TraceCritical("{0}", GetMethodInfo() + " - " + message);
        }
        /// <summary>
        /// Keeps the switch, clears the listeners of any previous TraceSource so a re-init stops
        /// writing to the old target, and creates a new source named after the switch plus "_LOG",
        /// for example "Tracer_LOG". Returns true whenever construction succeeds.
        /// </summary>
        protected bool InitBase(TraceSwitch traceSwitchInfo, SourceLevels sourceLevel  = SourceLevels.All)
        {
            m_Switch = traceSwitchInfo;

            if (Initialized)
            {
                m_TraceSource.Listeners.Clear();
            }
            m_TraceSource = new TraceSource(m_Switch.TraceName + "_LOG");
            m_TraceSource.Switch.Level = sourceLevel;

            return Initialized;
        }
        /// <summary>
        /// Looks the listener up by the switch name and, when found, resets the options to DateTime
        /// and ThreadId, then adds Callstack when requested. Calling with false therefore removes a
        /// stack added earlier. Nothing happens before InitBase or when no listener has that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void SetTraceOptions(bool stackTraceOn)
        {
            if (Initialized)
            {
                // we know for sure that that our TraceSource will contain 
                // only one listener with the same name as the Switcher
                TraceListener tl = m_TraceSource.Listeners[m_Switch.TraceName];

                if (tl != null)
                {
                    // datatime is added to the listener (which is writing to file)
                    tl.TraceOutputOptions = TraceOptions.DateTime | TraceOptions.ThreadId;

                    if (stackTraceOn)
                    {
                        // For Verbose and higher
                        m_TraceSource.Listeners[m_Switch.TraceName].TraceOutputOptions |= TraceOptions.Callstack;
                    }
                }
            }
        }

        /// <summary>
        /// The time part 14:05:09 becomes "14-05-09", separated from the date by two underscores.
        /// </summary>
        protected static string FormatTimeForFileName_YMD__HMS(DateTime time)
        {
            return(time.ToString(DateTimeFormatYmdHms));
        }
        /// <summary>
        /// Called by the level-named trace methods after each write; the file source uses it for
        /// the size check and the dummy does nothing.
        /// </summary>
        public abstract void PostTraceExecuteAction();
        #endregion
    }
}
