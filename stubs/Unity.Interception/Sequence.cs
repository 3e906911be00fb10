// Stand-in for Unity.Interception.Utilities.Sequence: runs an action on each item of a sequence.
using System;
using System.Collections.Generic;

namespace Unity.Interception.Utilities
{
    public static class Sequence
    {
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (T item in sequence)
                action(item);
        }
    }
}
