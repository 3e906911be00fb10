/*
 * Holds dbGyldighedsPeriode validity periods on top of PeriodsContainer and mirrors the exception
 * container with FromDateTime, ToDateTime and Description. Sort orders by start, then end.
 * AddSorted inserts before the first period whose start is the same or later. GetPeriodStatus
 * rates all elements against local time through the validity-period overload of
 * PeriodStatusCalculator. EnsureValidPeriods fills unset times with now, adds one minute when the
 * end is not after the start, and passes Description through MakeStringDbCompliant.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion

namespace Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods {

    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class ValidityPeriodsContainer : PeriodsContainer<dbGyldighedsPeriode> {
        #region ctor

        public ValidityPeriodsContainer() : base(-1) {}

        public ValidityPeriodsContainer(int maxNumberOfElements) : base(maxNumberOfElements) {}

        public ValidityPeriodsContainer(IEnumerable<dbGyldighedsPeriode> elements, int maxNumberOfElements) 
            : base(elements, maxNumberOfElements) {}

        /// <summary>
        /// This is private so that copies are only made through CloneDeep. The copy constructor
        /// clones each element and leaves the saved state empty.
        /// </summary>
        private ValidityPeriodsContainer(ValidityPeriodsContainer original) : base(original) {}

        #endregion

        #region Public functionality

        public ValidityPeriodsContainer CloneDeep() {
            return new ValidityPeriodsContainer(this);
        }

        #endregion

        #region Overrides

        public override void Sort() {
            ElementsContainer.Objects.Sort(ValidityPeriodComparison);
        }

        public override PeriodStatus GetPeriodStatus() {
            // Any period covering local now makes the whole container Active.
            return PeriodStatusCalculator.Get(ElementsContainer.Objects, DateTime.Now);
        }

        public override void EnsureValidPeriods() {
            // Captured once, so every unset time in this pass gets the same value.
            var now = DateTime.Now;

            foreach (var exception in ElementsContainer.Objects) {
                if (exception.FromDateTime == DateTime.MinValue) {
                    exception.FromDateTime = now;
                }
                if (exception.ToDateTime == DateTime.MinValue) {
                    exception.ToDateTime = now;
                }
                if (exception.ToDateTime <= exception.FromDateTime) {
                    // If both times were unset they both equal now, and the end becomes now plus
                    // one minute.
                    exception.ToDateTime = exception.ToDateTime.AddMinutes(1);
                }

                // Description goes through MakeStringDbCompliant with 50, and the result replaces
                // it.
                exception.Description = exception.Description.MakeStringDbCompliant(50);
            }
        }

        protected override int FindSortedPosition(dbGyldighedsPeriode newElement) {
            var result = 0;
            // A linear scan over a list assumed sorted. With starts 08:00 and 12:00, a new 09:00
            // period goes to position 1. An empty list gives 0.
            foreach (var element in ElementsContainer.Objects) {
                if (newElement.FromDateTime <= element.FromDateTime) {
                    break;
                }
                result++;
            }

            return result;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// The start decides first and the end breaks ties. Equal starts and ends compare as 0.
        /// </summary>
        private static int ValidityPeriodComparison(dbGyldighedsPeriode element1, dbGyldighedsPeriode element2) {
            if (element1.FromDateTime != element2.FromDateTime) {
                return element1.FromDateTime.CompareTo(element2.FromDateTime);
            }
            return element1.ToDateTime.CompareTo(element2.ToDateTime);
        }
        #endregion
    }
}
