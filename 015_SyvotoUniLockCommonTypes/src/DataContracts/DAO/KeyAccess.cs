/*
 * Carries one person's key code and whether that key access is valid, as a serializable data
 * contract.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class KeyAccess
    {
        [DataMember]
        public long PersonOid { get; set; }

        [DataMember]
        public long KeyCode { get; set; }

        [DataMember]
        public bool Valid { get; set; }
    }
}
