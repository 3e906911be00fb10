// Stand-in for Microsoft.Owin.Logging: the logger a host writes its own trace to, and the factory
// that makes one per name.
using System;
using System.Diagnostics;

namespace Microsoft.Owin.Logging
{
    public interface ILogger
    {
        bool WriteCore(TraceEventType eventType, int eventId, object state, Exception exception, Func<object, Exception, string> formatter);
    }

    public interface ILoggerFactory
    {
        ILogger Create(string name);
    }
}
