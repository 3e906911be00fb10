/*
 * Generic base for a period list kept in an ObjectsContainer, plus a second container for a saved
 * snapshot used to detect changes. Subclasses supply the sort order, status, validation and insert
 * position. AddSorted combines FindSortedPosition with Insert. Elements gives out a copied list
 * and replaces the whole content when set, which lets the data contract read and write it.
 * MaxNumberOfElements is kept inside ElementsContainer. Init_exe creates both containers for the
 * constructors and for the Init override. Equals compares the element sets and ignores the
 * snapshot.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.Containers;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion

namespace Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods {

    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public abstract class PeriodsContainer<TPeriod> : SerializableObject where TPeriod : class, ICloneable, new() {
        /// <summary>
        /// Both containers must exist before MaxNumberOfElements or Elements are assigned, because
        /// those properties write through ElementsContainer.
        /// </summary>
        private void Init_exe() {
            ElementsContainer = new ObjectsContainer<TPeriod>();
            SavedStateContainer = new ObjectsContainer<TPeriod>();
        }

        #region ctor

        protected PeriodsContainer(int maxNumberOfElements) {
            Init_exe();
            MaxNumberOfElements = maxNumberOfElements;
        }

        protected PeriodsContainer(IEnumerable<TPeriod> elements, int maxNumberOfElements) 
            : this(maxNumberOfElements) {
            // The setter below adds each element directly to the Objects list rather than through
            // Add, so no AddResult is produced.
            Elements = new List<TPeriod>(elements);
        }

        /// <summary>
        /// Copy constructor behind CloneDeep. Each element is cloned, so changes to the copy do not
        /// reach the original. SavedStateContainer starts empty here.
        /// </summary>
        protected PeriodsContainer(PeriodsContainer<TPeriod> original)
            : this(original.MaxNumberOfElements) {
            foreach (var element in original.Elements) {
                ElementsContainer.Objects.Add(element.Clone() as TPeriod);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// ToList returns a copy, so editing the returned list leaves the container unchanged.
        /// Changes must go through Add, Remove, RemoveAt or UpdateAt.
        /// </summary>
        [DataMember]
        public List<TPeriod> Elements {
            // WCF serializer requires both getter and setter.

            get { return ElementsContainer.Objects.ToList(); }
            
            // Clears the current content first, so setting this replaces the list rather than
            // appending. A null value throws in the foreach.
            set {
                Clear();
                foreach (var element in value) {
                    ElementsContainer.Objects.Add(element);
                }
            }
        }

        
        [DataMember]
        public int MaxNumberOfElements {
            // WCF serializer requires both getter and setter.

            get { return ElementsContainer.MaxNumberOfObjects; }

            set { ElementsContainer.MaxNumberOfObjects = value; }
        }

        
        public int Count {
            get { return ElementsContainer.Objects.Count; }
        }


        protected ObjectsContainer<TPeriod> ElementsContainer { get; private set; }

        protected ObjectsContainer<TPeriod> SavedStateContainer { get; private set; }

        #endregion

        #region Abstract functionality

        public abstract void Sort();

        public abstract PeriodStatus GetPeriodStatus();

        public abstract void EnsureValidPeriods();

        protected abstract int FindSortedPosition(TPeriod newElement);

        #endregion

        #region Overrides
        public override int GetHashCode() {
            // The hash is built from a fresh copy of the element list through HashCode.
            var result = new HashCode(Elements);
            return result.Value;
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }

            if (ReferenceEquals(this, obj)) {
                return true;
            }

            // The exact runtime types must match, so an ExceptionPeriodsContainer never equals a
            // ValidityPeriodsContainer.
            if (GetType() != obj.GetType()) {
                return false;
            }

            var other = obj as PeriodsContainer<TPeriod>;
            // Element comparison is left to ElementsContainer.SetEquals. The saved state and
            // MaxNumberOfElements play no part.
            return other != null && ElementsContainer.SetEquals(other.ElementsContainer.Objects);
        }

        #endregion

        #region Public functionality

        public void Clear() {
            ElementsContainer.Objects.Clear();
        }

        public AddResult AddSorted(TPeriod element) {
            // The position is only meaningful if the list is already in the subclass's sort order.
            var position = FindSortedPosition(element);
            return ElementsContainer.Insert(position, element);
        }

        public AddResult Add(TPeriod element) {
            return ElementsContainer.Add(element);
        }

        public bool Remove(TPeriod element) {
            return ElementsContainer.Remove(element);
        }

        public bool RemoveAt(int index) {
            var result = ElementsContainer.RemoveAt(index);
            return result;
        }

        public bool UpdateAt(int index, TPeriod element) {
            var result = ElementsContainer.UpdateAt(index, element);
            return result;
        }

        public void SaveState() {
            // IsChanged compares against this snapshot. Until the first call the snapshot is
            // empty, so any non-empty list reports a change.
            SavedStateContainer = new ObjectsContainer<TPeriod>(ElementsContainer);
        }

        public bool IsChanged() {
            // SequenceEqual compares in order using element Equals. Sorting the same elements into
            // a new order therefore counts as a change.
            var result = !SavedStateContainer.Objects.SequenceEqual(ElementsContainer.Objects);
            return result;
        }


        protected override void Init() {
            // Re-creates both containers empty, which drops the elements, the snapshot and any
            // maximum that was set.
            Init_exe();
        }
        #endregion
    }
}
