using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLControlpoint :
        IPLPollerObjectData
    {
        /// <summary>
        /// Raised with the OID of the door point whose data changed.
        /// </summary>
        event Action<long> DataDirty;

        DASMessage DASStatus { get; }
        /// <summary>
        /// Inputs from the coordinator
        /// </summary>
        List<IOPort> InputPorts { get; }
        /// <summary>
        /// Outputs from the coordinator
        /// </summary>
        List<IOPort> OutputPorts { get; }
    }
}
