using System;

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
    }
}
