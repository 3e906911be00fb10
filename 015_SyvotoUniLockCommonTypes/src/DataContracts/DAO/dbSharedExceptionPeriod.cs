/*
 * Holds a shared exception period as a data contract on top of dbBaseTypeDOMNote: a Guid and an
 * ExceptionPeriodsContainer built from the maxExceptionCount given to the only constructor.
 * PeriodeStart and PeriodeSlut read the begin and end of the container's first element. They carry
 * no DataMember attribute, so they are worked out on every read and never serialized. The Guid
 * setter stores the value and mirrors it into m_ColumnNameObjects as text.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    // Undtagelsesperiode

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbSharedExceptionPeriod : dbBaseTypeDOMNote
    {
        #region Members

        private Guid m_Guid;

        #endregion
        #region Constructor

        public dbSharedExceptionPeriod(int maxExceptionCount)
            : base()
        {
            this.ExceptionContainer = new ExceptionPeriodsContainer(maxExceptionCount);
            TypeName = "Undtagelsesperiode";
            ObjectType = UniLockObjectType.UndtagelsesPeriode; 
        }

        #endregion

        #region Exception period accessor

        [DataMember]
        public Guid Guid
        {
            get { return m_Guid; }
            // The map entry is a string made by string.Format, which gives the Guid's default
            // 36-character hyphenated form, not a Guid value.
            set { m_Guid = value; m_ColumnNameObjects["Guid"] = string.Format("{0}", m_Guid); }
        }

        /// <summary>
        /// Starttidspunkt for perioden
        /// </summary>
        public DateTime PeriodeStart
        {
            get
            {
                // An empty container yields default(DateTime), which is DateTime.MinValue. Only
                // element 0 is read, so later elements never change the start.
                DateTime result = default(DateTime);

                if (this.ExceptionContainer.Elements.Count > 0)
                {
                    result = this.ExceptionContainer.Elements[0].PeriodBegin;
                }

                return result;
            }
        }

        /// <summary>
        /// Sluttidspunkt for perioden
        /// </summary>
        public DateTime PeriodeSlut
        {
            get
            {
                DateTime result = default(DateTime);

                if (this.ExceptionContainer.Elements.Count > 0)
                {
                    // The end also comes from element 0, not the last element, so start and end
                    // always describe the same entry.
                    result = this.ExceptionContainer.Elements[0].PeriodEnd;
                }
                
                return result;
            }
        }


        [DataMember]
        public ExceptionPeriodsContainer ExceptionContainer
        {
            get;
            set;
        }

        #endregion
    }
}
