/*
 * Builds a text listing of the current thread's call stack. Each frame adds only its method name
 * on its own line, innermost first, so the first line is always Get itself. When no frames are
 * available the result is an empty string.
 */
using System;
using System.Diagnostics;

namespace Syvoto.SharedLibrary.Tracing
{
    public static class CallStack
    {
        public static string Get()
        {
            StackFrame[] frames;
            string trace = String.Empty;
            StackTrace st = new StackTrace();
            frames = st.GetFrames();
            if (frames != null)
            {
                foreach (var sf in frames)
                {
                    trace += String.Format("{0}{1}", sf.GetMethod().Name, Environment.NewLine);
                }
            }

            return trace;
        }
    }
}
