/*
 * Adds created and updated timestamps to the id and name from DomainBaseName. DomainBaseNote, and
 * through it DomTask and DomOperatorGroup, inherit them.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomainBaseHistory : DomainBaseName, IdbBaseTypeDOM, IObjectId, IdbBaseTypeName
    {
        [DataMember]
        public DateTime CreatedTime { get; set; }

        [DataMember]
        public DateTime UpdatedTime { get; set; }
    }
}
