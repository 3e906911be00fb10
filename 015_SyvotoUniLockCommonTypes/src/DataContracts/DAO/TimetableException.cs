/*
 * Models a timetable exception: a named, prioritized rule attached to a timetable, whose dates
 * come from a container of exception periods and whose behavior comes from an ExceptionFunction.
 * PeriodBegin, PeriodEnd and SetFirstPeriod all work on the first element of that container and
 * add one when it is empty, so the simple begin/end view and the period list are the same data.
 * CloneDeep builds a copy through the private copy constructor, and ValueEquals compares two
 * instances on a chosen subset of their fields.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.SharedLibrary.CommonTypes;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class TimetableException : DomainBase, ITimetableException
    {
        [DataMember]
        private readonly DomString m_Name;

        /// <summary>
        /// Public construction always passes a limit of 4 to the period container.
        /// </summary>
        public TimetableException()
            : this(4)
        {
        }
        private TimetableException(int maxExceptionCount)
        {
            ObjectType = UniLockObjectType.TidstabelUndtagelse;
            // The name is capped at 50 characters and starts as an empty string.
            m_Name = new DomString { MaxLength = 50, Value = string.Empty };
            ExceptionContainer = new ExceptionPeriodsContainer(maxExceptionCount);
            Function = new ExceptionFunction();
        }
        
        /// <summary>
        /// Copy constructor used by CloneDeep. The period container is deep-copied, but Function is
        /// shared by reference.
        /// </summary>
        private TimetableException(TimetableException other)
        {
            ObjectType = UniLockObjectType.TidstabelUndtagelse;
            TimeTableOid = other.TimeTableOid;
            Priority = other.Priority;
            // Name gets a fresh DomString with the same cap, so renaming the clone leaves the
            // source's name untouched.
            m_Name = new DomString { MaxLength = 50, Value = other.Name };
            Active = other.Active;
            PeriodOid = other.PeriodOid;
            ExceptionContainer = other.ExceptionContainer.CloneDeep();
            Function = other.Function;
        }

        [DataMember]
        public Int64 TimeTableOid { get; set; }

        [DataMember]
        public Int32 Priority { get; set; }

        public string Name { get { return m_Name.Value; } set { m_Name.Value = value; } }

        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public Int64 PeriodOid { get; set; }

        public DateTime PeriodBegin
        {
            get
            {
                // default(DateTime) equals DateTime.MinValue, which is what a caller sees when no
                // period exists yet.
                DateTime returnDateTime = default(DateTime);

                if (ExceptionContainer.Elements.Count > 0)
                {
                    returnDateTime = ExceptionContainer.Elements[0].PeriodBegin;
                }

                return returnDateTime;
            }
            // Setting DateTime.MinValue on an empty container is ignored, matching what the getter
            // returns there; any other value creates a period that both begins and ends at that
            // value. Example: on an empty container, PeriodBegin = T1 gives one period T1 to T1,
            // and a following PeriodEnd = T2 changes it to T1 to T2.
            set
            {
                if (ExceptionContainer.Elements.Count > 0)
                {
                    ExceptionContainer.Elements[0].PeriodBegin = value;
                }
                else if(value != DateTime.MinValue)
                {
                    //need to create an exceptionperiod
                    var exception = new dbException
                        {
                            OwnerOid = TimeTableOid,
                            OwnerPriority = Priority,
                            Priority = 1,
                            PeriodEnd = value,
                            PeriodBegin = value
                        };
                    // OwnerOid and OwnerPriority are copied from TimeTableOid and Priority at this
                    // moment; later changes to those properties do not reach the period in this
                    // code.
                    ExceptionContainer.Add(exception);
                }
            }
        }
        public DateTime PeriodEnd
        {
            get
            {
                DateTime returnDateTime = default(DateTime);

                if (ExceptionContainer.Elements.Count > 0)
                {
                    returnDateTime = ExceptionContainer.Elements[0].PeriodEnd;
                }

                return returnDateTime;
            }
            // Follows the same rule as the PeriodBegin setter, acting on PeriodEnd.
            set
            {
                if (ExceptionContainer.Elements.Count > 0)
                {
                    ExceptionContainer.Elements[0].PeriodEnd = value;
                }
                else if (value != DateTime.MinValue)
                {
                    //need to create an exceptionperiod
                    var exception = new dbException
                        {
                            OwnerOid = TimeTableOid,
                            OwnerPriority = Priority,
                            Priority = 1,
                            PeriodEnd = value,
                            PeriodBegin = value
                        };
                    ExceptionContainer.Add(exception);
                }
            }
        }

        [DataMember]
        public ExceptionPeriodsContainer ExceptionContainer { get; set; }

        [DataMember]
        public ExceptionFunction Function { get; set; }

        /// <summary>
        /// True whenever PeriodOid is anything other than 0.
        /// </summary>
        public bool IsShared { get { return PeriodOid != 0; } }
        public TimetableException CloneDeep()
        {
            return new TimetableException(this);
        }

        /// <summary>
        /// Sets both ends of the first period at once; unlike the two property setters, it adds a
        /// period even when both values are DateTime.MinValue.
        /// </summary>
        public void SetFirstPeriod(DateTime beginTime, DateTime endTime)
        {
            if (ExceptionContainer.Elements.Count > 0)
            {
                ExceptionContainer.Elements[0].PeriodBegin = beginTime;
                ExceptionContainer.Elements[0].PeriodEnd = endTime;
            }
            else
            {
                //need to create an exceptionperiod
                var exception = new dbException
                {
                    OwnerOid = TimeTableOid,
                    OwnerPriority = Priority,
                    Priority = 1,
                    PeriodBegin = beginTime,
                    PeriodEnd = endTime
                };

                ExceptionContainer.Add(exception);
            }
        }
        
        /// <summary>
        /// Returns true only when the period count, each period's begin and end at the same index,
        /// Priority, Active, PeriodOid and Function.IsSame all match. Name and TimeTableOid are not
        /// compared, period order matters, and a null argument gives false.
        /// </summary>
        public bool ValueEquals(TimetableException other)
        {
            if (other == null)
            {
                return false;
            }


            //Elements.Length , PeriodBegin and PeriodEnd
            if (ExceptionContainer.Count != other.ExceptionContainer.Count)
            {
                return false;
            }

            for (int i = 0; i < ExceptionContainer.Count; i++)
            {
                if (ExceptionContainer.Elements[i].PeriodBegin != other.ExceptionContainer.Elements[i].PeriodBegin)
                {
                    return false;
                }
                if (ExceptionContainer.Elements[i].PeriodEnd != other.ExceptionContainer.Elements[i].PeriodEnd)
                {
                    return false;
                }
            }

            if (Priority != other.Priority)
            {
                return false;
            }

            if (Active != other.Active)
            {
                return false;
            }

            if (PeriodOid != other.PeriodOid)
            {
                return false;
            }
            if (!Function.IsSame(other.Function))
            {
                return false;
            }
            return true;
        }
    }
}
