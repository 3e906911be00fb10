/*
 * Serializable period type record holding a CalendarPeriodType in DagsType, whose setter also
 * records the value in the inherited column map under DagsType.
 */
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract (Namespace = "http://syvoto.dk/datacontracts/2010/02/03")] 
	public class dbPeriodeType : dbBaseTypeDOM
	{
        #region Private Members

        private CalendarPeriodType m_DagsType;

        #endregion private Members

        #region Construction

        public dbPeriodeType()
        {
            TypeName = "Periodetype";

            // New instances default to Monday, and MaxNavnLength, an inherited member, is set to
            // 25 for this type.
            DagsType = CalendarPeriodType.Monday;
            ObjectType = UniLockObjectType.PeriodeType;
            MaxNavnLength = 25;
        }

        #endregion Construction

        #region Public Properties

        [DataMember]
        public CalendarPeriodType DagsType
        {
            get { return m_DagsType; }
            set
            {
                m_ColumnNameObjects[ "DagsType" ] = m_DagsType = value;
            }
        }

        #endregion Public Properties
    }
}
