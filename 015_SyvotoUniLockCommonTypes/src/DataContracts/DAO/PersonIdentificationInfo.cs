using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// How an imported person is found among the existing ones: by object id, or by the value of
    /// one unique field.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class PersonIdentificationInfo
    {
        public PersonIdentificationInfo(PersonUniqueField uniqueField, long personOid)
        {
            UniqueField = uniqueField;
            PersonOid = personOid;
        }

        public PersonIdentificationInfo(PersonUniqueField uniqueField, string value)
        {
            UniqueField = uniqueField;
            Value = value;
        }

        [DataMember]
        public PersonUniqueField UniqueField { get; private set; }

        [DataMember]
        public long PersonOid { get; private set; }

        [DataMember]
        public string Value { get; private set; }
    }
}
