/*
 * Checks that the program's trace, once initialised on a new folder, writes a traced message with
 * its arguments filled in to a log file named after the trace.
 */
using System;
using System.IO;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Xunit;

namespace UniLock.Tests.Tracing
{
    public class SyvotoTraceTests
    {
        [Fact]
        public void InitWritesTracedMessageToFileInFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "unilock-trace-" + Guid.NewGuid().ToString("N"));

            Assert.True(SyvotoTrace.Init(folder, "TraceTest"));
            SyvotoTrace.Tracer.TraceError("traced message {0}", 42);

            string file = Directory.GetFiles(folder, "TraceTest__*.log").Single();
            // ReadWrite sharing lets the file be read while it may still be open for writing.
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("traced message 42", reader.ReadToEnd());
            }
        }
    }
}
