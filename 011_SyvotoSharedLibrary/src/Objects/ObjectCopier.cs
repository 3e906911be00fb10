using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Syvoto.SharedLibrary.Objects
{
    /// <summary>
    /// Provides a method for performing a deep copy of an object.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Perform a deep copy of the object via serialization.
        /// </summary>
        /// <typeparam name="T">The type of object being copied.</typeparam>
        /// <param name="source">The object instance to copy.</param>
        /// <returns>A deep copy of the object.</returns>
        public static T Clone<T> (T source)
        {
            // The check uses the declared type T, not the runtime type, so a serializable T
            // holding a non-serializable member still fails later inside Serialize.
            if (!typeof (T).IsSerializable) {
                throw new ArgumentException ("The type must be serializable.", "source");
            }
            IFormatter formatter;
            Stream stream;

            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals (source, null)) {
                return default (T);
            }

            // Binary serialization copies the whole object graph, so the result shares no
            // references with the source.
            formatter = new BinaryFormatter ();
            stream = new MemoryStream ();

            using (stream) {
                formatter.Serialize (stream, source);
                // The stream must be rewound after writing, or Deserialize would start reading at
                // the end.
                stream.Seek (0, SeekOrigin.Begin);
                return (T)formatter.Deserialize (stream);
            }
        }
    }
}
