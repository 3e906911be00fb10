using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Syvoto.SharedLibrary.Tracing
{
    /// <summary>
    /// Raises an event to each subscriber on its own, so one failing subscriber neither stops the
    /// others nor reaches the raiser; the failure is traced.
    /// </summary>
    public static class EventsHelper
    {
        /// <summary>
        /// Calls every subscriber now, in order.
        /// </summary>
        public static void Fire(Delegate del, params object[] args)
        {
            if (del == null)
            {
                return;
            }

            foreach (Delegate sink in del.GetInvocationList())
            {
                Invoke(sink, args);
            }
        }

        /// <summary>
        /// Calls every subscriber on a thread pool thread and returns at once.
        /// </summary>
        public static void FireAsync<T>(Delegate del, T arg)
        {
            if (del == null)
            {
                return;
            }

            foreach (Delegate sink in del.GetInvocationList())
            {
                Task.Run(() => Invoke(sink, new object[] { arg }));
            }
        }

        private static void Invoke(Delegate sink, object[] args)
        {
            try
            {
                sink.DynamicInvoke(args);
            }
            catch (TargetInvocationException ex)
            {
                SyvotoTrace.Tracer.TraceError("EventsHelper  Exception in {0}: {1}", sink.Method.Name, ex.InnerException);
            }
        }
    }
}
