/*
 * Adds a free-text note, with no length cap, to the history base used by tasks and operator
 * groups.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomainBaseNote : DomainBaseHistory
    {
        [DataMember]
        public string Note { get; set; }
    }
}
