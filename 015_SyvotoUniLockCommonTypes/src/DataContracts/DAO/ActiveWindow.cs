/*
 * Serializable data contract holding four numbers for a window: a session-configuration OID, a
 * priority byte, a window number and an instance id, all set to zero by the parameterless
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Namespaces.DataContracts)]
    public class ActiveWindow
    {
        [DataMember]
        public Int64 OperatorSessionConfigurationsOID { get; set; }

        [DataMember]
        public byte Priority { get; set; }

        [DataMember]
        public Int32 WindowNumber { get; set; }

        [DataMember]
        public Int64 InstanceId { get; set; }

        public ActiveWindow()
        {
            OperatorSessionConfigurationsOID = 0;
            Priority = 0;
            WindowNumber = 0;
            InstanceId = 0;
        }
    }
}
