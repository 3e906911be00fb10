/*
 * Folds the hash codes of any number of values into one running Value, starting from 17 and taking
 * Value * 31 + hash for each value. For example, new HashCode(1, 2) gives 17 * 31 + 1 = 528, then
 * 528 * 31 + 2 = 16370. A collection is flattened into its elements, so an int array { 1, 2 } also
 * gives 16370.
 */
using System.Collections;

namespace Syvoto.SharedLibrary.HashCodeCalculation
{
    /// <summary>
    /// Combines the hash codes of values into one (Value). A collection (other than a string)
    /// adds each of its elements in order; null adds 0. Two HashCodes are equal when their values
    /// are.
    /// </summary>
    public class HashCode
    {
        private const int Seed = 17;
        private const int Factor = 31;

        public HashCode(params object[] values)
        {
            Value = Seed;
            if (values != null)
            {
                foreach (object value in values)
                {
                    Add(value);
                }
            }
        }

        public int Value { get; private set; }

        public void Add(params object[] values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public void Add(object value)
        {
            // A string is IEnumerable too, but it is hashed whole rather than char by char.
            if (value is IEnumerable enumerable && !(value is string))
            {
                foreach (object element in enumerable)
                {
                    Add(element);
                }

                return;
            }

            // unchecked lets the product wrap on overflow instead of throwing when the project
            // checks arithmetic.
            unchecked
            {
                Value = Value * Factor + (value?.GetHashCode() ?? 0);
            }
        }

        public static bool operator ==(HashCode left, HashCode right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            // The casts to object keep these null tests from calling this operator again.
            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Value == right.Value;
        }

        public static bool operator !=(HashCode left, HashCode right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is HashCode other && other.Value == Value;
        }

        /// <summary>
        /// Returning Value keeps GetHashCode consistent with Equals and the == operator.
        /// </summary>
        public override int GetHashCode()
        {
            return Value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
