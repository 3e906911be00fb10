/*
 * Ties a person and a person group to a priority and either a period oid or a container of
 * exception periods. Creation runs through the static factories or the public constructors, which
 * all end in the private constructor that fixes the container's size cap: 50 for the public
 * constructors and New, -1 for NewImport. Equals compares the ids, priority, Period_OID and
 * container. GetHashCode adds the exception periods only when Period_OID is 0 and otherwise uses
 * Period_OID instead.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbGroupAccessRightValidityPeriods : dbBaseType
    {
        #region Private Members

        private long m_PersonOid;
        private long m_PersonGroupOid;
        private int m_Priority;
        private long m_PeriodOid;

        #endregion


        #region Construction

        public static dbGroupAccessRightValidityPeriods New(long personOid, long personGroupOid)
        {
            // Priority and Period_OID start at 0, which makes GetHashCode hash the exception
            // periods rather than the period oid.
            var newGroupAccessRightValidityPeriods = new dbGroupAccessRightValidityPeriods(personOid, personGroupOid, 0, 0);

            // Seeds the new record with one unnamed exception running from
            // DatetimeExtensions.MinValueDB to the largest date a DateTimePicker accepts, so
            // PeriodBegin and PeriodEnd have values straight away.
            var exceptionPeriodsContainer = new dbException(DatetimeExtensions.MinValueDB, DateTimePicker.MaximumDateTime, string.Empty);
            newGroupAccessRightValidityPeriods.ExceptionContainer.Add(exceptionPeriodsContainer);

            return newGroupAccessRightValidityPeriods;
        }

        public static dbGroupAccessRightValidityPeriods NewImport(long personOid, long personGroupOid, int priority, long periodOid)
        {
            // Passes -1 as the container cap instead of the 50 the public constructors use, and
            // adds no starting exception.
            return new dbGroupAccessRightValidityPeriods(personOid, personGroupOid, priority, periodOid, -1);
        }

        public dbGroupAccessRightValidityPeriods()
            : this(0, 0, 0, 0)
        {
        }

        public dbGroupAccessRightValidityPeriods(long personOid, long personGroupOid, int priority, long periodOid)
            : this(personOid, personGroupOid, priority, periodOid, 50)
        {
        }

        /// <summary>
        /// Private so the cap is chosen only by the factories, the public constructors and Clone.
        /// </summary>
        private dbGroupAccessRightValidityPeriods(long personOid, long personGroupOid, int priority, long periodOid, int maxExceptionCount)
        {
            Person_OID = personOid;
            PersonGroup_OID = personGroupOid;
            Priority = priority;
            Period_OID = periodOid;
            ExceptionContainer = new ExceptionPeriodsContainer(maxExceptionCount);
        }

        #endregion

        #region Public Properties

        [DataMember]
        public long Person_OID
        {
            get
            {
                return m_PersonOid;
            }
            set
            {
                m_ColumnNameObjects["Person_OID"] = m_PersonOid = value;
            }
        }

        [DataMember]
        public long PersonGroup_OID
        {
            get
            {
                return m_PersonGroupOid;
            }
            set
            {
                m_ColumnNameObjects["PersonGroup_OID"] = m_PersonGroupOid = value;
            }
        }

        [DataMember]
        public int Priority
        {
            get
            {
                return m_Priority;
            }
            set
            {
                m_ColumnNameObjects["Priority"] = m_Priority = value;
            }
        }

        [DataMember]
        public long Period_OID
        {
            get
            {
                return m_PeriodOid;
            }
            set
            {
                m_ColumnNameObjects["Period_OID"] = m_PeriodOid = value;
            }
        }

        public DateTime PeriodBegin
        {
            get
            {
                DateTime dateTime = default(DateTime);
                // Only the first element counts, and an empty container gives default(DateTime).
                // GetHashCode sorts the container in place, so which element is first can change
                // after hashing.
                if (ExceptionContainer.Elements.Any())
                {
                    dateTime = ExceptionContainer.Elements[0].PeriodBegin;
                }

                return dateTime;
            }
        }

        public DateTime PeriodEnd
        {
            get
            {
                DateTime dateTime = default(DateTime);
                // Same rule as PeriodBegin: the first element's end, or default(DateTime) when the
                // container is empty.
                if (ExceptionContainer.Elements.Any())
                {
                    dateTime = ExceptionContainer.Elements[0].PeriodEnd;
                }

                return dateTime;
            }
        }

        [DataMember]
        public ExceptionPeriodsContainer ExceptionContainer { get; set; }

        #endregion

        public override int GetHashCode()
        {
            var hash = new HashCode(base.GetHashCode());
            hash.Add(Person_OID, PersonGroup_OID, Priority);

            // Period_OID 0 hashes the sorted begin, end and name of each exception; any other
            // value hashes only Period_OID. Two records with Period_OID 7 and different exceptions
            // therefore share a hash, while Equals still tells them apart.
            if (Period_OID == 0)
            {
                ExceptionContainer.Sort();

                foreach (var exception in ExceptionContainer.Elements)
                {
                    hash.Add(exception.PeriodBegin);
                    hash.Add(exception.PeriodEnd);
                    hash.Add(exception.PeriodName);
                }
            }
            else
            {
                hash.Add(Period_OID);
            }

            return hash.Value;
        }

        public object Clone()
        {
            // Keeps the source's cap through MaxNumberOfElements, then swaps the empty container
            // built by the constructor for a deep clone of the original.
            var clone = new dbGroupAccessRightValidityPeriods(Person_OID, PersonGroup_OID, Priority, Period_OID, ExceptionContainer.MaxNumberOfElements)
            {
                ExceptionContainer = ExceptionContainer.CloneDeep()
            };

            return clone;
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // A non-null argument of another type makes this cast throw InvalidCastException
            // rather than return false.
            var otherObject = (dbGroupAccessRightValidityPeriods)other;

            return Person_OID == otherObject.Person_OID
                   && PersonGroup_OID == otherObject.PersonGroup_OID
                   && Priority == otherObject.Priority
                   && Period_OID == otherObject.Period_OID
                   && ExceptionContainer.Equals(otherObject.ExceptionContainer);
        }
    }
}
