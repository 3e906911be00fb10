/*
 * Holds dbException periods on top of PeriodsContainer and supplies their order, status and
 * validation rules. Periods sort by begin, then by end. AddSorted inserts a new period before the
 * first one whose begin is the same or later. GetPeriodStatus rates all elements together against
 * local time through PeriodStatusCalculator. EnsureValidPeriods changes the elements in place. It
 * fills unset times, keeps end after begin where the two were equal, and passes the name through
 * MakeStringDbCompliant. CloneDeep goes through the private copy constructor, which clones each
 * element.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion

namespace Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods {
    
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class ExceptionPeriodsContainer : PeriodsContainer<dbException> {
        #region ctor

        public ExceptionPeriodsContainer() : base(-1) {}

        public ExceptionPeriodsContainer(int maxNumberOfElements) : base(maxNumberOfElements) {}

        /// <summary>
        /// The given periods, with no limit on their number (as the parameterless form).
        /// </summary>
        public ExceptionPeriodsContainer(IEnumerable<dbException> elements) : this(elements, -1) {}

        public ExceptionPeriodsContainer(IEnumerable<dbException> elements, int maxNumberOfElements) 
            : base(elements, maxNumberOfElements) {}

        /// <summary>
        /// This is private so that deep copies are only made through CloneDeep.
        /// </summary>
        private ExceptionPeriodsContainer(ExceptionPeriodsContainer original) : base(original) {}

        #endregion

        #region Properties

        /// <summary>
        /// Returns the period begin value of the first element. Returns DateTime.MinValue if there are no elements.
        /// </summary>
        public DateTime PeriodBegin {
            get {
                // Only the first element is read, so the result is the earliest begin only after
                // Sort or consistent AddSorted use. Each read of Elements builds a new list.
                var result = new DateTime();
                if (Elements.Any()) {
                    result = Elements[0].PeriodBegin;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the period end value of the first element. Returns DateTime.MinValue if there are no elements.
        /// </summary>
        public DateTime PeriodEnd {
            get {
                // This is the end of the first element, not the latest end across all elements.
                var result = new DateTime();
                if (Elements.Any()) {
                    result = Elements[0].PeriodEnd;
                }
                return result;
            }
        }
        

        #endregion

        #region Public functionality

        public ExceptionPeriodsContainer CloneDeep() {
            return new ExceptionPeriodsContainer(this);            
        }

        #endregion

        #region Overrides

        public override void Sort() {
            // Sorts the live list in place. Equal periods compare as 0, so their relative order is
            // not guaranteed.
            ElementsContainer.Objects.Sort(ExceptionPeriodComparison);
        }

        public override PeriodStatus GetPeriodStatus() {
            // DateTime.Now is local time. Any element covering it makes the whole container
            // Active.
            var result = PeriodStatusCalculator.Get(ElementsContainer.Objects, DateTime.Now);
            return result;
        }

        public override void EnsureValidPeriods() {
            // Captured once, so every field filled in this pass gets the same timestamp.
            var now = DateTime.Now;

            foreach (var exception in ElementsContainer.Objects) {
                if (exception.PeriodBegin == DateTime.MinValue) {
                    exception.PeriodBegin = now;
                }
                // If both times were unset, both now equal now, and the check below moves the end
                // one minute later.
                if (exception.PeriodEnd == DateTime.MinValue) {
                    exception.PeriodEnd = now;
                }
                if (exception.PeriodEnd <= exception.PeriodBegin) {
                    // One minute is added once. For example, a begin and end both at 10:00 become
                    // 10:00 to 10:01.
                    exception.PeriodEnd = exception.PeriodEnd.AddMinutes(1);
                }

                // The name goes through MakeStringDbCompliant with 50, and the result replaces it.
                exception.PeriodName = exception.PeriodName.MakeStringDbCompliant(50);
            }
        }

        protected override int FindSortedPosition(dbException newElement) {
            var result = 0;
            // A linear scan that expects the list to be sorted already. With begins 08:00 and
            // 12:00, a new 12:00 period gets position 1, before the existing 12:00 one. An empty
            // list gives 0.
            foreach (var element in ElementsContainer.Objects) {
                if (newElement.PeriodBegin <= element.PeriodBegin) {
                    break;
                }
                result++;
            }

            return result;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Begin decides first and end breaks ties. Two periods from 08:00 ending at 09:00 and
        /// 10:00 put the 09:00 one first.
        /// </summary>
        private static int ExceptionPeriodComparison(dbException element1, dbException element2) {
            if (element1.PeriodBegin != element2.PeriodBegin) {
                return element1.PeriodBegin.CompareTo(element2.PeriodBegin);
            }
            return element1.PeriodEnd.CompareTo(element2.PeriodEnd);
        }
        #endregion
    }
}
