using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.SharedLibrary.Objects
{
    /// <summary>
    /// Extension methods for any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Calls the action with the object itself (used after ?. so nothing is called for null).
        /// </summary>
        public static void Apply<T>(this T obj, Action<T> action)
        {
            action(obj);
        }

        /// <summary>
        /// True when the sequence is there (not null) and has at least one element.
        /// </summary>
        public static bool SafeAny<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }
    }
}
