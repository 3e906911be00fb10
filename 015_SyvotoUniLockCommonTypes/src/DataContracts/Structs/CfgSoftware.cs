/*
 * Describes a configured software: a 16-bit program version, a PCS number byte, a revision date
 * and a name. It is serialized in the same data contract namespace as the poller types.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.DataContracts.Structs
{
    /// <summary>
    /// TCKPData_CfgSoftware in the archive
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct CfgSoftware
    {
        [DataMember]
        public UInt16 ProgramVersion;
        
        [DataMember]
        public Byte PCSNumber;
        
        [DataMember]
        public DateTime Revision;

        [DataMember]
        public String SoftwareName;
    }
}
