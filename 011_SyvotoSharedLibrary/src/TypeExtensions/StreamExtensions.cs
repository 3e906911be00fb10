using System.IO;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Class: Stream type extensions
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Writes the rest of the source stream, from its current position, into this stream.
        /// </summary>
        public static void Fill(this Stream stream, Stream source)
        {
            source.CopyTo(stream);
        }
    }
}
