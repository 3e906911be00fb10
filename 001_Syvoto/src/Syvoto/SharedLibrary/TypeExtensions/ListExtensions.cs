using System.Collections.Generic;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// Replaces the item at the index; past the end of the list the item is added instead. The
        /// other items stay where they are.
        /// </summary>
        public static void AddOrUpdateExisting<T>(this List<T> list, int index, T item)
        {
            if (index < list.Count)
                list[index] = item;
            else
                list.Add(item);
        }

        /// <summary>
        /// The position of the first item equal to the given one, or -1.
        /// </summary>
        public static int IndexOf<T>(this T[] array, T item)
        {
            return System.Array.IndexOf(array, item);
        }
    }
}
