/*
 * Serializable calendar period record linking a SpecialdagsKalender_OID and a PeriodeType_OID to a
 * Start to Slut range and a FastlaastType. Each setter writes both its backing field and the
 * inherited m_ColumnNameObjects entry under the property's own name. The constructor's assignments
 * therefore fill every column key.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract (Namespace = "http://syvoto.dk/datacontracts/2010/02/03")] 
	public class dbKalenderPeriode : dbBaseType
	{
		#region Private Members

		private long m_SpecialdagsKalender_OID;
		private DateTime m_Start;
		private DateTime m_Slut;
		private long m_PeriodeType_OID;
		private CalendarPeriodLockedType m_FastlaastType;

		#endregion Private Members

		#region Construction

		public dbKalenderPeriode()
		{		
			TypeName = "Kalenderperiode";

			// Even the zero and default values go through the setters, so each one is recorded in
			// the column map.
			SpecialdagsKalender_OID    = 0;
			// Start at DateTime.MinValue and Slut at DateTime.MaxValue make a default period span
			// the whole DateTime range until real dates are assigned.
			Start                      = DateTime.MinValue;
			Slut                       = DateTime.MaxValue;
			PeriodeType_OID            = 0;
			FastlaastType              = CalendarPeriodLockedType.NotLocked;
			ObjectType                 = UniLockObjectType.KalenderPeriode;
		}
		#endregion Construction

		#region Public Properties

		[DataMember]
        // ReSharper disable once InconsistentNaming
        public long SpecialdagsKalender_OID
		{
			get { return m_SpecialdagsKalender_OID; }
			set
			{
				m_ColumnNameObjects[ "SpecialdagsKalender_OID" ] = m_SpecialdagsKalender_OID = value;
			}
		}
        [DataMember]
        public DateTime Start
        {
            get { return m_Start; }
            set
            {
                m_ColumnNameObjects[ "Start" ] = m_Start = value;
            }
        }
        [DataMember]
        public DateTime Slut
        {
            get { return m_Slut; }
            set
            {
                m_ColumnNameObjects[ "Slut" ] = m_Slut = value;
            }
        }
        [DataMember]
        public long PeriodeType_OID
        {
            get { return m_PeriodeType_OID; }
            set
            {
                m_ColumnNameObjects[ "PeriodeType_OID" ] = m_PeriodeType_OID = value;
            }
        }
        [DataMember]
        public CalendarPeriodLockedType FastlaastType
        {
            get { return m_FastlaastType; }
            set
            {
                m_ColumnNameObjects[ "FastlaastType" ] = m_FastlaastType = value;
            }
        }

		#endregion Public Properties

    }
}
