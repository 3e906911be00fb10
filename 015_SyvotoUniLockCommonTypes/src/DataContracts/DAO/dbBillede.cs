/*
 * Data contract for an image with a file name and a page number, each setter storing its value in
 * m_ColumnNameObjects under a column key that differs from the property name.
 */
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Namespaces.DataContracts)]
    public class dbBillede : dbBaseTypeDOM
    {
        private string m_FileName;
        private int m_PageNumber;

        [DataMember]
        public string FileName
        {
            get { return m_FileName; }
            set { m_ColumnNameObjects["Filnavn"] = m_FileName = value; }
        }

        [DataMember]
        public int PageNumber
        {
            get { return m_PageNumber; }
            set { m_ColumnNameObjects["Sidenummer"] = m_PageNumber = value; }
        }

        /// <summary>
        /// Default instance konstruktør
        /// </summary>
        public dbBillede()
        {
            // PageNumber is not assigned, so it stays 0 with no m_ColumnNameObjects entry until it
            // is set. FileName starts as an empty string and does get an entry.
            TypeName = "Billede";
            FileName = string.Empty;
            ObjectType = UniLockObjectType.Billede;
        }
    }
}
