using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// A CreatedTime of DateTime.MinValue marks a record that has never been saved;
    /// PrepareDatesForSafe depends on this.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContractNamespace)]
    public class dbBaseTypeDOM : dbBaseTypeName, IdbBaseTypeDOM
    {
        public dbBaseTypeDOM()
		{
		    Init();
		}
		
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        protected dbBaseTypeDOM(dbBaseTypeDOM other)
            : base(other)
        {
            Init();

            if (other == null)
                return;

            CreatedTime = other.CreatedTime;
            UpdatedTime = other.UpdatedTime;
        }

        private DateTime m_CreatedTime;

        /// <summary>
        /// Time the object was created.
        /// </summary>
        [DataMember]
        public DateTime CreatedTime
        {
            get { return m_CreatedTime; }
            set { m_ColumnNameObjects["Oprettet"] = m_CreatedTime = value; }
        }

        private DateTime m_UpdatedTime;
        
        /// <summary>
        /// Time the object was last changed.
        /// </summary>
        [DataMember]
        public DateTime UpdatedTime
        {
            get { return m_UpdatedTime; }
            set { m_ColumnNameObjects["Aendret"] = m_UpdatedTime = value; }
        }

        /// <summary>
        /// Returns the object name and the OID.
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
            // For ObjectName "Door" and OID 42 this gives "Door: 42".
            return ObjectName + ": " + OID.ToString();
		}

        /// <summary>
        /// Prepares the create time, and the changed time, for a save operation.
        /// </summary>
        public void PrepareDatesForSafe()
        {
            // The first save sets only CreatedTime, and later saves set only UpdatedTime, so
            // UpdatedTime stays MinValue until the second save. Both values are local time from
            // DateTime.Now.
            if (this.CreatedTime == DateTime.MinValue)
            {
                this.CreatedTime = DateTime.Now;
            }
            else
            {
                this.UpdatedTime =  DateTime.Now;
            }
        }
		
        void Init()
        {
            TypeName = "dbBaseTypeDOM";
            
            // Assigned through the properties, so the "Oprettet" and "Aendret" columns exist from
            // construction.
            UpdatedTime = CreatedTime = DateTime.MinValue;
        }
    }
}
