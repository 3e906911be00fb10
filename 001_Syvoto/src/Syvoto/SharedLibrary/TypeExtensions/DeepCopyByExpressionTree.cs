/*
 * Copies an object graph by reflection. Clone starts a recursive Copy with a map from each
 * original reference object to its copy, compared by identity, so an object reached twice maps to
 * one copy and cycles stop. Arrays are cloned shallowly, then each element is copied over every
 * dimension. Other objects are memberwise cloned, then each instance field, up through the base
 * types, is replaced by its copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Class: deep copy of an object graph. Every object reachable through fields is copied once
    /// (shared and circular references stay shared within the copy); strings, primitives, types and
    /// delegates are kept as they are.
    /// </summary>
    public static class DeepCopyByExpressionTree
    {
        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static T Clone<T>(this T source)
        {
            // Identity comparison gives two distinct objects that override Equals each their own
            // copy, instead of sharing one.
            return (T)Copy(source, new Dictionary<object, object>(ReferenceComparer.Instance));
        }

        private static object Copy(object source, Dictionary<object, object> copies)
        {
            if (source == null)
            {
                return null;
            }

            Type type = source.GetType();
            if (IsKeptAsIs(type))
            {
                return source;
            }

            // Value types are never entered in the map, so a boxed struct reached twice yields two
            // copies.
            if (!type.IsValueType && copies.TryGetValue(source, out object existing))
            {
                return existing;
            }

            if (type.IsArray)
            {
                var array = (Array)source;
                var arrayCopy = (Array)array.Clone();
                // The copy is recorded before its elements are visited, so an element that refers
                // back to this array gets the copy instead of recursing forever.
                copies[source] = arrayCopy;
                // For kept-as-is element types, the shallow Clone already holds the final values.
                if (!IsKeptAsIs(type.GetElementType()))
                {
                    foreach (int[] index in Indexes(array))
                    {
                        arrayCopy.SetValue(Copy(array.GetValue(index), copies), index);
                    }
                }

                return arrayCopy;
            }

            object copy = MemberwiseCloneMethod.Invoke(source, null);
            if (!type.IsValueType)
            {
                // This is recorded before the fields are copied, for the same reason as with
                // arrays.
                copies[source] = copy;
            }

            // DeclaredOnly returns only one type's fields, so base-class private fields are
            // reached only by walking BaseType up to object.
            for (Type current = type; current != null; current = current.BaseType)
            {
                foreach (FieldInfo field in current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // The declared type decides the skip. A field declared object that holds a
                    // string still goes to Copy, which returns it unchanged.
                    if (!IsKeptAsIs(field.FieldType))
                    {
                        field.SetValue(copy, Copy(field.GetValue(source), copies));
                    }
                }
            }

            return copy;
        }

        private static bool IsKeptAsIs(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                   type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) ||
                   typeof(Type).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type) || type.IsPointer;
        }

        private static IEnumerable<int[]> Indexes(Array array)
        {
            if (array.Length == 0)
            {
                yield break;
            }

            // This counts like an odometer from the lower bounds. For a 2x3 array: [0,0], [0,1],
            // [0,2], [1,0] … [1,2]. Then the last index overflows to 3 and resets, the first
            // overflows to 2 and resets, dimension becomes -1, and enumeration ends.
            int[] index = Enumerable.Range(0, array.Rank).Select(array.GetLowerBound).ToArray();
            while (true)
            {
                // The caller gets a clone because index is changed right after the yield.
                yield return (int[])index.Clone();
                int dimension = array.Rank - 1;
                while (dimension >= 0 && ++index[dimension] > array.GetUpperBound(dimension))
                {
                    index[dimension] = array.GetLowerBound(dimension);
                    dimension--;
                }

                if (dimension < 0)
                {
                    yield break;
                }
            }
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
