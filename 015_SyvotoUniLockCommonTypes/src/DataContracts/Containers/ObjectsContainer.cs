/*
 * Holds an ordered list of cloneable objects with an optional cap on its size. Add and Insert
 * return an AddResult that tells null, full, duplicate and success apart. Remove, RemoveAt and
 * UpdateAt report success as a bool, and their list changes run under a lock on the list itself.
 * The copy constructor builds a new list of clones of the source's elements. Init_exe creates the
 * empty list for the capacity constructor and for the Init override.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;


namespace Syvoto.UniLock.Common.Types.DataContracts.Containers
{
    /// <summary>
    /// Container for a number of data objects
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ObjectsContainer<T> : SerializableObject where T : ICloneable
    {
        /// <summary>
        /// Constructor initialized the container with default 'max number of users in container' value
        /// </summary>
        public ObjectsContainer() : this(4)
        {
        }

        /// <summary>
        /// Constructor for initializing the containter with customized 'max number of users in container' value
        /// </summary>
        /// <param name="maxNumberOfObjects">Maximum number of users to be allowed added to the container (0 = No limit)</param>
        public ObjectsContainer(int maxNumberOfObjects)
        {
            Init_exe();
            MaxNumberOfObjects = maxNumberOfObjects;
        }


        /// <summary>
        /// Copy constructor.
        /// Used by the cloning method (nested clone)
        /// </summary>
        /// <param name="other">Container to copy all the properties from</param>
        public ObjectsContainer(ObjectsContainer<T> other)
        {
            // The copy does not go through Init_exe. It builds its own list and fills it with
            // Clone results cast back to T, so a source of two items gives two clones in the same
            // order.
            MaxNumberOfObjects = other.MaxNumberOfObjects;
            Objects = new List<T>();
            foreach (T element in other.Objects)
            {
                Objects.Add((T) element.Clone());
            }
        }

        /// <summary>
        /// List of data objects
        /// </summary>
        [DataMember]
        public List<T> Objects { get; private set; }

        /// <summary>
        /// Maximum number of objects to be allowed added to 'Objects' list
        /// </summary>
        internal int MaxNumberOfObjects { get; set; }


        /// <summary>
        /// Duplicates are found with List.Contains, which uses Equals. A position at or past the
        /// end is handed to Add, which reruns the checks and appends. A negative position reaches
        /// List.Insert, which throws ArgumentOutOfRangeException.
        /// </summary>
        internal AddResult Insert(int position, T instanceObject)
        {
            if (null == instanceObject)
            {
                return AddResult.NullObject;
            }

            // If 'MaxNumberOfObjects' <= 0 : No limit.
            if ((0 < MaxNumberOfObjects) && (MaxNumberOfObjects <= Objects.Count))
            {
                // With a cap of 4 and four objects, 4 <= 4 holds and the insert is refused. Add's
                // test, 4 < 4 + 1, gives the same answer.
                return AddResult.ContainerFull;
            }

            lock (Objects)
            {
                if (Objects.Contains(instanceObject))
                {
                    return AddResult.ExistingObject;
                }
                if (position >= Objects.Count)
                {
                    return Add(instanceObject);
                }
                Objects.Insert(position, instanceObject);
                return AddResult.Ok;
            }
        }

        internal AddResult Add(T instanceObject)
        {
            if (null == instanceObject)
            {
                return AddResult.NullObject;
            }

            // If 'MaxNumberOfObjects' <= 0 : No limit.
            if ((0 < MaxNumberOfObjects) && (MaxNumberOfObjects < Objects.Count + 1))
            {
                return AddResult.ContainerFull;
            }

            lock (Objects)
            {
                if (Objects.Contains(instanceObject))
                {
                    return AddResult.ExistingObject;
                }

                Objects.Add(instanceObject);
                return AddResult.Ok;
            }
        }

        internal bool Remove(T instanceObject)
        {
            bool result;
            lock (Objects)
            {
                // Contains runs first so that the result reports whether a match was found;
                // List.Remove then removes only the first match.
                if (Objects.Contains(instanceObject))
                {
                    Objects.Remove(instanceObject);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        internal bool RemoveAt(int index)
        {
            bool result;
            lock (Objects)
            {
                // An index outside 0 to Count - 1 returns false instead of throwing, as with index
                // 3 on a three-item list.
                if ((index >= 0) && (index < Objects.Count))
                {
                    Objects.RemoveAt(index);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        internal bool UpdateAt(int index, T instanceObject)
        {
            bool result;
            lock (Objects)
            {
                // Replaces the element in place without the null or duplicate checks that Add and
                // Insert make.
                if ((index >= 0) && (index < Objects.Count))
                {
                    Objects[index] = instanceObject;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Compares in order rather than as sets, using each element's Equals: [a, b] against [b,
        /// a] gives false. A null list also gives false, while the very same list instance gives
        /// true without a scan.
        /// </summary>
        internal bool SetEquals(List<T> obj)
        {
            if (null == obj)
            {
                return false;
            }
            if (ReferenceEquals(Objects, obj))
            {
                return true;
            }
            if (Objects.Count != obj.Count)
            {
                return false;
            }

            bool result = true;
            for (int i = 0; i < Objects.Count; i++)
            {
                if (!Objects[i].Equals(obj[i]))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        protected override void Init()
        {
            Init_exe();
        }

        /// <summary>
        /// Replaces Objects with a new empty list, dropping any earlier contents.
        /// </summary>
        private void Init_exe()
        {
            Objects = new List<T>();
        }
    }
}
