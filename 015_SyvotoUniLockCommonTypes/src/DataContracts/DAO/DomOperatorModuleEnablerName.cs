/*
 * Serializable operator record holding an id, a name kept inside a DomString and an enabling date,
 * with a static check on the form a name must take.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.TypeExtensions;


namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
    public class DomOperatorModuleEnablerName : DomainBase
    {
        [DataMember]
        private readonly DomString m_OperatorName;

 
        public DomOperatorModuleEnablerName()
        {
            ObjectType = UniLockObjectType.OperatoerAdgangskodeOprettet;
            // Must exist before any use because OperatorName reads and writes its Value; the field
            // is readonly, so only that Value ever changes.
            m_OperatorName = new DomString();
        }

        [DataMember]
        public long OperatorId{ get; set; }
        public string OperatorName
        {
            get { return m_OperatorName.Value; }
            set { m_OperatorName.Value = value; }
        }
        [DataMember]
        public DateTime EnablingDate { get; set; }
        public bool Enabled => !IsValidOperatorName(OperatorName) && EnablingDate > DatetimeExtensions.MinValueDB;

        /// <summary>
        /// True only for a non-empty name that contains at least one space and no digit or other
        /// numeric character: "Ann Lee" passes, while "Ann" and "Ann 2" fail.
        /// </summary>
        public static bool IsValidOperatorName( string operatorName )
        {
            if( string.IsNullOrEmpty( operatorName ) )
            {
                return false;
            }

            if( !operatorName.Contains( " " ) )
            {
                return false;
            }
            
            return operatorName.All(c => !char.IsDigit(c) && !char.IsNumber(c));
        }
    }
}
