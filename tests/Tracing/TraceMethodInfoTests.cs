using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Syvoto.SharedLibrary.Tracing;
using Xunit;

namespace UniLock.Tests.Tracing
{
    /// <summary>
    /// The tracer's WithMethodInfo methods (SyvotoTraceSourceBase), which name the calling method before the message,
    /// on a trace file set up as SyvotoTrace.Init sets up the program's.
    /// </summary>
    public class TraceMethodInfoTests
    {
        /// <summary>A message that holds curly braces is written as it stands, not used as a format string.</summary>
        [Fact]
        public void AMessageWithCurlyBracesIsTraced()
        {
            string text = Trace("Braces", tracer => tracer.TraceErrorWithMethodInfo("Unknown door {Main entrance}"));

            Assert.Contains("Unknown door {Main entrance}", text);
        }

        /// <summary>A method of a class inside a generic class is named, with the type argument, before the message.</summary>
        [Fact]
        public void AMethodOfAClassInsideAGenericClassIsNamed()
        {
            string text = Trace("Nested", tracer => new Cache<string>.Loader().Load(tracer));

            Assert.Contains("Loader<String>::Load - loaded", text);
        }

        private static string Trace(string name, Action<SyvotoTraceSource> write)
        {
            string folder = Path.Combine(Path.GetTempPath(), "unilock-trace-" + Guid.NewGuid().ToString("N"));
            var tracer = new SyvotoTraceSource();
            Assert.True(tracer.Init(new TraceSwitch(name, true), name, folder));

            write(tracer);

            string file = Directory.GetFiles(folder, name + "__*.log").Single();
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        private class Cache<T>
        {
            public class Loader
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                public void Load(SyvotoTraceSource tracer)
                {
                    tracer.TraceErrorWithMethodInfo("loaded");
                }
            }
        }
    }
}
