/*
 * Describes a program module record on top of dbBaseTypeDOM, adding only a Description that starts
 * empty. Its setter keeps the field and the inherited m_ColumnNameObjects map in step.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbProgramModul : dbBaseTypeDOM
    {
        public dbProgramModul()
            : base()
        {
            TypeName = "Programmodul";
            Description = String.Empty;
            
            ObjectType = UniLockObjectType.ProgramModul;
        }
        #region Members

        private string m_Description;

        #endregion

        [DataMember]
        public string Description
        {
            get { return m_Description; }
            // The map key here is "Beskrivelse", not the property name, so code reading the map
            // must use that key.
            set { m_ColumnNameObjects["Beskrivelse"] = m_Description = value; }
        }

    }
}
