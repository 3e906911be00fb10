/*
 * Wraps an Int64 index as a serializable identity whose ordering, equality and hash code all come
 * from that index alone, so instances with the same index act as the same key or sort entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.UniqueIndex
{
    /// <summary>
    /// Represents the unique id of a property.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class UniqueId : IComparable, IEquatable<UniqueId>
    {

        protected internal UniqueId(Int64 index)
        {
            this.Index = index;
        }
        /// <summary>
        /// Gets a value representing the index of this <see cref="UniqueId"/>.
        /// </summary>
        [DataMember()]
        public Int64 Index { get; private set; }

        #region IComparable Members

        /// <summary>
        /// obj must be a non-null UniqueId, since the cast and the Index read rely on it. Ordering
        /// follows Index, so an id with index 3 sorts before one with index 7.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            UniqueId other = (UniqueId)obj;
            return Comparer<Int64>.Default.Compare(this.Index, other.Index);
        }
        #endregion

        #region IEquatable<UniqueId> Members

        public bool Equals(UniqueId other)
        {
            if (other == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            // Distinct instances with equal Index values are equal.
            return object.Equals(this.Index, other.Index);

        }
        #endregion

        public override bool Equals(object obj)
        {
            // Any argument that is not a UniqueId becomes null here and so compares unequal.
            return this.Equals((obj as UniqueId));
        }

        public override int GetHashCode()
        {
            return this.Index.GetHashCode();
        }
    }
}
