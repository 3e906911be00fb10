/*
 * Serializable record tying a FeltNr to a StamdataFeltNr with a LeadingSeparator string; each
 * setter mirrors its value into the inherited m_ColumnNameObjects under the same name.
 */
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
    public class dbNavnefeltUdfyldning : dbBaseTypeDOM
    {
        private int m_FeltNr;
        private int m_StamdataFeltNr;
        private string m_LeadingSeparator;

        [DataMember]
        public int FeltNr
        {
            get => m_FeltNr;
            set => m_ColumnNameObjects["FeltNr"] = m_FeltNr = value;
        }

        [DataMember]
        public int StamdataFeltNr
        {
            get => m_StamdataFeltNr;
            set => m_ColumnNameObjects["StamdataFeltNr"] = m_StamdataFeltNr = value;
        }

        [DataMember]
        public string LeadingSeparator
        {
            get => m_LeadingSeparator;
            set => m_ColumnNameObjects["LeadingSeparator"] = m_LeadingSeparator = value;
        }

        public dbNavnefeltUdfyldning()
        {
            TypeName = "Navnefeltudfyldning";

            // Only LeadingSeparator is preset, to a non-null empty string; FeltNr and
            // StamdataFeltNr remain 0 with no column entry until assigned.
            LeadingSeparator = string.Empty;
            ObjectType = UniLockObjectType.NavnefeltUdfyldning;
        }
    }
}
