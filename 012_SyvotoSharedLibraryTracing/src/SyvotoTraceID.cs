namespace Syvoto.SharedLibrary.Tracing
{
    /// <summary>
    /// Trace event IDs of the components that trace under their own ID; they follow the
    /// DefaultTraceID values.
    /// </summary>
    public static class SyvotoTraceID
    {
        public const int UTDatabase = 6;
    }
}
