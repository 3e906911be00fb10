/*
 * Builds a "Type::Method(parameters)  text" line naming a method on the call stack and writes it
 * to the trace. Every public method passes a frame number to Build, which counts from itself: 0 is
 * Build, 1 the public DebugInfo method, 2 that method's caller. NoInlining on each of these
 * methods keeps those frames on the stack as counted. The Add methods then pass the built line to
 * Write, which picks the trace level.
 */
namespace Syvoto.SharedLibrary.Diagnostics
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Syvoto.SharedLibrary.Tracing;

    /// <summary>
    /// Builds "Type::Method(parameters) text" strings that name the calling method, for trace
    /// entries, and writes such entries to the trace.
    /// </summary>
    public static class DebugInfo
    {
        /// <summary>
        /// Stack frame (counted from the method that reads the stack) of the method to name.
        /// </summary>
        public enum CalledFrom
        {
            /// <summary>
            /// Values are frames as Build counts them, so Self names the public DebugInfo method
            /// itself.
            /// </summary>
            Self = 1,
            SourceSite = 2,
            SourceSiteCaller = 3
        }

        #region GetMethodInfo

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodInfo()
        {
            return Build(string.Empty, false, (int)CalledFrom.SourceSite, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodInfo(this string text)
        {
            return Build(text, false, (int)CalledFrom.SourceSite, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodInfo(string text, bool excludeParameterValues)
        {
            return Build(text, excludeParameterValues, (int)CalledFrom.SourceSite, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodInfo(string format, params object[] args)
        {
            return Build(format, false, (int)CalledFrom.SourceSite, args);
        }

        /// <summary>
        /// The frame is passed to Build unchanged, so 2 names the caller of this method and 3 that
        /// caller's caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodInfo(this string format, bool excludeParameterValues, int frame, params object[] args)
        {
            return Build(format, excludeParameterValues, frame, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodInfo(string format, bool excludeParameterValues, CalledFrom frame, params object[] args)
        {
            return Build(format, excludeParameterValues, (int)frame, args);
        }

        #endregion

        #region AddMethodInfo

        /// <summary>
        /// Writes the calling method and the text (a format for args) to the trace (verbose).
        /// callerOffset 0 names the calling method, 1 its caller, and so on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddMethodInfo(string text = "", bool excludeParameterValues = false, int callerOffset = 0, params object[] args)
        {
            // The offset is added to frame 2, so an offset of 1 gives frame 3, the method that
            // called the calling method.
            Write(Build(text, excludeParameterValues, (int)CalledFrom.SourceSite + callerOffset, args), false);
        }

        /// <summary>
        /// As AddMethodInfo, and names the method that called the calling method too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddMethodInfoWithCaller(string text = "", bool shouldBeLogged = false)
        {
            // Both Build calls are made straight from this method, so frames 2 and 3 are the
            // calling method and its caller; the caller part leaves out the parameter list.
            string caller = Build(string.Empty, true, (int)CalledFrom.SourceSiteCaller, null);
            Write(Build(text, false, (int)CalledFrom.SourceSite, null) + "  (called from " + caller.Trim() + ")", shouldBeLogged);
        }

        /// <summary>
        /// As AddMethodInfo, followed by the whole call stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddMethodInfoWithCallStack(string text = "", bool shouldBeLogged = false)
        {
            Write(Build(text, false, (int)CalledFrom.SourceSite, null) + Environment.NewLine + new StackTrace(2, false), shouldBeLogged);
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Frame 0 is Build, 1 the public DebugInfo method, 2 the method calling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Build(string format, bool excludeParameterValues, int frame, object[] args)
        {
            string text = format ?? string.Empty;
            if (args != null && args.Length > 0)
            {
                try
                {
                    text = string.Format(text, args);
                }
                catch (FormatException)
                {
                    // A format that does not fit the arguments is kept as given with the arguments
                    // added after it, e.g. "x={1}" with 5 gives "x={1} 5".
                    text = text + " " + string.Join(" ", args.Select(a => a?.ToString()));
                }
            }

            // A negative frame is read as 0; a frame beyond the stack's depth gives no frame and
            // no method, so only the text is returned.
            StackFrame stackFrame = new StackTrace(false).GetFrame(Math.Max(frame, 0));
            MethodBase method = stackFrame?.GetMethod();
            if (method == null)
            {
                return text;
            }

            string name = (method.DeclaringType != null ? GetNiceName(method.DeclaringType) + "::" : string.Empty) + method.Name;
            if (!excludeParameterValues)
            {
                // This lists parameter types and names, e.g. "(Int32 id, String name)", not the
                // values passed.
                name += "(" + string.Join(", ", method.GetParameters().Select(p => GetNiceName(p.ParameterType) + " " + p.Name)) + ")";
            }

            // Two spaces part the name from the text; with no text the name stands alone.
            return text.Length > 0 ? name + "  " + text : name;
        }

        private static string GetNiceName(Type t)
        {
            // The generic name "List`1" is cut at the backquote and given its arguments, which are
            // named the same way, so a nested generic becomes "List<Dictionary<String, Int32>>".
            if (t.IsGenericType && t.Name.Contains("`"))
            {
                return t.Name.Substring(0, t.Name.LastIndexOf("`", StringComparison.InvariantCulture)) + "<" +
                       string.Join(", ", t.GetGenericArguments().Select(GetNiceName)) + ">";
            }

            return t.Name;
        }

        private static void Write(string message, bool shouldBeLogged)
        {
            if (shouldBeLogged)
            {
                // Passing the message as the argument of "{0}" keeps any braces in it from being
                // read as format slots.
                SyvotoTrace.Tracer.TraceInformation("{0}", message);
            }
            else
            {
                SyvotoTrace.Tracer.TraceVerbose("{0}", message);
            }
        }

        #endregion
    }
}
