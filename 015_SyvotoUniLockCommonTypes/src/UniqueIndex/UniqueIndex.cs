using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace Syvoto.UniLock.Common.Types.UniqueIndex
{
    /// <summary>
    /// A unique index type that gives each instance of the class a serializeable unique index.
    /// </summary>
    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class UniqueId<T> : UniqueId, IEquatable<UniqueId<T>>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UniqueId&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="index">A unique index to be used.</param>
        /// <param name="value">The value.</param>
        protected internal UniqueId(Int64 index, T value)
            : base(index)
        {
            Value = value;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [DataMember]
        public T Value { get; private set; }

        /// <summary>
        /// Performs a comparison of two UniqueId objects.
        /// </summary>
        /// <returns>
        /// Zero if this object and obj are the same;
        /// 1 if this object is the greater; 
        /// -1 if obj is greater.
        /// </returns>
        public override int CompareTo(object obj)
        {
            // obj must be a non-null UniqueId<T>. Any other type throws on the cast, and null
            // throws on the next line.
            UniqueId<T> other = (UniqueId<T>)obj;

            // Orders by Value first using Comparer<T>.Default, so T must be comparable. Equal
            // values fall back to the base comparison.
            int result = Comparer<T>.Default.Compare(Value, other.Value);
            if (0 != result)
            {
                return result;
            }
            return base.CompareTo(obj);
        }

        #region IEquatable Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(UniqueId<T> other)
        {
            // Return false if NULL, otherwise use type slicing
            return null != other && this.Equals((object)other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Return false if NULL, otherwise use type slicing and object equal (on the type)
            UniqueId<T> other = obj as UniqueId<T>;
            // Both Index and Value must match. object.Equals treats two null Values as equal.
            return null != other && object.Equals(this.Index, other.Index) && object.Equals(this.Value, other.Value);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is left to the base class and does not include Value.
            return base.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// A factory for generating UniqueIds of different types T.
    /// </summary>
    public class UniqueIdFactory
    {
        /// <summary>
        /// Gets a globally unique index.
        /// </summary>
        /// <returns>A <see cref="UniqueId"/> with a non-null index, guaranteed to be unique.</returns>
        public UniqueId Get()
        {
            // Interlocked.Increment keeps ids unique across threads. The first id handed out is 1.
            return new UniqueId(Interlocked.Increment(ref s_IndexCounter));
        }

        /// <summary>
        /// Gets a globally unique index with the suplied custom value type T.
        /// </summary>
        /// <param name="value">The value to associate with the index.</param>
        /// <returns>A <see cref="UniqueId&lt;T&gt;"/> with a non-null index, guaranteed to be unique.</returns>
        public UniqueId<T> Get<T>(T value)
        {
            return new UniqueId<T>(Interlocked.Increment(ref s_IndexCounter), value);
        }

        /// <summary>
        /// This counter is static, so every factory instance draws from one counter per application
        /// domain. It restarts at 0 on each run, so ids are unique only within a run. After
        /// Int64.MaxValue it wraps to Int64.MinValue.
        /// </summary>
        static Int64 s_IndexCounter = 0;
    }
}
