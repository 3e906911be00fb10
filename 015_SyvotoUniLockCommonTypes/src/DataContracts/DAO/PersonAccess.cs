/*
 * Carries one person's access: the person's id and name, a time table's id and name, a validity
 * flag and a PIN code.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class PersonAccess
    {
        [DataMember]
        public long PersonOid { get; set; }

        [DataMember]
        public string PersonName { get; set; }

        [DataMember]
        public long TimeTabelOid { get; set; }

        [DataMember]
        public string TimeTableName { get; set; }
        
        [DataMember]
        public bool Valid { get; set; }

        /// <summary>
        /// A ushort, so PIN codes range from 0 to 65535.
        /// </summary>
        [DataMember]
        public ushort PinCode { get; set; }
    }
}
