/*
 * Keeps a list of up to MaxNumberOfObjects items of a cloneable type and locks on the list itself
 * while changing it. A negative limit means no limit, since every capacity test first requires 0
 * <= MaxNumberOfObjects. Only Objects is a data member, so the limit is not serialized, and Init
 * restores it to 4 alongside a fresh empty list. The internal methods report a full container, an
 * out-of-range index or a duplicate append by returning -1 or false; they do not throw.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;

namespace Syvoto.UniLock.Common.Types.DataContracts
{
    /// <summary>
    /// ObjectsContainer
    /// </summary>
    /// <typeparam name="T">T</typeparam>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ObjectsContainer<T> : SerializableObject
        where T : System.ICloneable
    {
        #region Constructors

        /// <summary>
        /// ObjectsContainer
        /// </summary>
        public ObjectsContainer() : this(4)
        {
        }

        /// <summary>
        /// ObjectsContainer
        /// </summary>
        /// <param name="maxNumberOfObjects">maxNumberOfObjects</param>
        public ObjectsContainer(int maxNumberOfObjects)
        {
            Init_exe();
            MaxNumberOfObjects = maxNumberOfObjects;
        }

        /// <summary>
        /// ObjectsContainer
        /// </summary>
        /// <param name="other">other</param>
        public ObjectsContainer(ObjectsContainer<T> other)
        {
            // Copies the limit and clones every element through ICloneable, so the new container
            // holds whatever T.Clone returns instead of the source's instances.
            MaxNumberOfObjects = other.MaxNumberOfObjects;
            Objects = new List<T>();
            foreach (T o in other.Objects)
            {
                Objects.Add((T) o.Clone());
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Objects
        /// </summary>
        [DataMember]
        public List<T> Objects { get; private set; }

        /// <summary>
        /// MaxNumberOfObjects
        /// </summary>
        internal int MaxNumberOfObjects { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the index where the object ended up, or -1. A position inside the list inserts
        /// there. Any position at or past the end appends through AddObject, so with 2 items
        /// Insert(9, x) yields 2, or -1 if x is already present. Only the append path checks for
        /// duplicates.
        /// </summary>
        internal int Insert(int position, T instanceObject)
        {
            if (instanceObject == null)
            {
                return -1;
            }

            // The container is full when the limit is non-negative and reached: with the default 4
            // and 4 items this refuses, and with -1 it never does.
            if (0 <= MaxNumberOfObjects && MaxNumberOfObjects <= Objects.Count)
            {
                return -1;
            }

            lock (Objects)
            {
                if (position < Objects.Count)
                {
                    Objects.Insert(position, instanceObject);
                }
                else
                {
                    position = Objects.Count;
                    // AddObject locks Objects again; Monitor locks are re-entrant, so this nested
                    // lock on the same thread does not block.
                    if (!AddObject(instanceObject))
                    {
                        position = -1;
                    }
                }
            }

            return position;
        }

        internal bool AddObject(T instanceObject)
        {
            // This is the same capacity rule as in Insert, written as Count + 1 exceeding the
            // limit: 3 items under limit 4 pass, and 4 items fail.
            if (0 <= MaxNumberOfObjects && MaxNumberOfObjects < Objects.Count + 1)
            {
                return false;
            }

            var result = false;
            lock (Objects)
            {
                // Contains uses T's Equals, so an equal but distinct object counts as a duplicate
                // and is not added.
                if (!Objects.Contains(instanceObject))
                {
                    Objects.Add(instanceObject);
                    result = true;
                }
            }

            return result;
        }

        internal bool RemoveObject(T instanceObject)
        {
            var result = false;
            lock (Objects)
            {
                if (Objects.Contains(instanceObject))
                {
                    Objects.Remove(instanceObject);
                    result = true;
                }
            }

            return result;
        }

        internal bool RemoveAt(int index)
        {
            var result = false;
            lock (Objects)
            {
                if (0 <= index && index < Objects.Count)
                {
                    Objects.RemoveAt(index);
                    result = true;
                }
            }

            return result;
        }

        internal bool UpdateAt(int index, T instanceObject)
        {
            var result = false;
            lock (Objects)
            {
                if (0 <= index && index < Objects.Count)
                {
                    // The replacement skips the null and duplicate checks that Insert and
                    // AddObject apply, and the count stays the same.
                    Objects[index] = instanceObject;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Despite the name, this is an ordered element-by-element comparison using T.Equals, so
        /// [a, b] against [b, a] returns false. A null list is unequal, the same list instance is
        /// equal, and different counts end the check early.
        /// </summary>
        internal bool SetEquals(List<T> obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (Objects == obj)
            {
                return true;
            }

            if (Objects.Count != obj.Count)
            {
                return false;
            }

            var result = true;
            for (var i = 0; i < Objects.Count; i++)
            {
                if (!Objects[i].Equals(obj[i]))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Init
        /// </summary>
        protected override void Init()
        {
            Init_exe();
            MaxNumberOfObjects = 4;
        }

        private void Init_exe()
        {
            Objects = new List<T>();
        }
        #endregion
    }
}
